/*
 * Models the style of one control kind within a style sheet. It owns a collection of components
 * that point back at it, while the style itself points at its sheet. Copying a style copies its
 * components into a new collection owned by the copy.
 */
using System.Xml.Serialization;

namespace Inject.Models.Designer.Style {
	[XmlInclude(typeof(GridStyle))]
	[XmlInclude(typeof(FormStyle))]
	[XmlInclude(typeof(ListStyle))]
	public class ControlStyle : StyleSheetComponent<ControlStyle>, IControlStyle {
		#region Private Fields

		private readonly ControlStyleComponentCollection _Components;

		#endregion
		#region Constructors

		public ControlStyle(ControlStyle original) : base(original) {
			_Components = new ControlStyleComponentCollection(this, original.Components);
		}

		public ControlStyle() {
			_Components = new ControlStyleComponentCollection(this);
		}

		#endregion
		#region Properties

		[XmlArrayItem("Component")]
		public ControlStyleComponentCollection Components => _Components;

		/// <summary>
		/// Left out of the XML; the collection's insert hook sets it instead.
		/// </summary>
		[XmlIgnore]
		public StyleSheet StyleSheet {
			get;
			set;
		}

		#endregion
		#region Interface Implementations

		protected override ControlStyle DoClone() => new ControlStyle(this);

		#endregion
	}

	public class ControlStyleCollection : ElementCollection<StyleSheet,ControlStyle> {
		#region Constructors

		public ControlStyleCollection(StyleSheet parent) : base(parent)
		{ }

		public ControlStyleCollection(StyleSheet parent, ControlStyleCollection original) : base(parent, original)
		{ }

		#endregion
		#region Protected Methods

		/// <summary>
		/// Takes the style out of the Controls of the sheet it currently points at, then points it
		/// at the new parent, so moving a style leaves it out of the old sheet.
		/// </summary>
		protected override void InsertItem(StyleSheet parent, ControlStyle item) {
			if(item.StyleSheet != null)
				item.StyleSheet.Controls.Remove(item);

			item.StyleSheet = parent;
		}

		#endregion

	}
}
