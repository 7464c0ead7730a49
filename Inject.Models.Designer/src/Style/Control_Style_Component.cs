/*
 * Adds font settings to the shared style-sheet properties and is the base of the per-control style
 * components. Values go through GetMember and SetMember, keyed by the property expression, so each
 * property reads back what was stored under its own name. The font family reaches XML only as a
 * name string. Each component keeps a back-reference to the control style holding it, and the
 * collection's insert hook sets that reference.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;

namespace Inject.Models.Designer.Style {
	[XmlRoot("Component")]
	[XmlInclude(typeof(FormStyleComponent))]
	[XmlInclude(typeof(ListStyleComponent))]
	[XmlInclude(typeof(GridStyleComponent))]
	public class ControlStyleComponent : StyleSheetComponent<ControlStyleComponent>, IControlStyleComponent {
		#region Constructors

		public ControlStyleComponent(ControlStyleComponent original) : base(original)
		{ }

		public ControlStyleComponent()
		{ }

		#endregion
		#region Public Methods

		protected override void SetDefaultValues() {
			// The base defaults run first, then the font defaults of Arial at size 11.
			base.SetDefaultValues();
			FontFamily = new FontFamily("Arial");
			FontSize = 11.0;
		}

		#endregion
		#region Properties

		[XmlIgnore]
		[PropertyAttribute()]
		[Category("Appearance")]
		public FontFamily FontFamily {
			get {
				return GetMember<FontFamily>(() => FontFamily);
			}
			set {
				SetMember<FontFamily>(() => FontFamily, value);
			}
		}

		[XmlElement("FontFamily")]
		public string FontFamilyname {
			// A missing family writes an empty string, which the setter reads back as Arial.
			get {
			    if (FontFamily == null)
			        return string.Empty;

				return FontFamily.Source;
			}
			set {
				FontFamily = string.IsNullOrEmpty(value) ? new FontFamily("Arial") : new FontFamily(value);
			}
		}

		[PropertyAttribute()]
		[Category("Appearance")]
		public double FontSize {
			get {
				return GetMember<double>(() => FontSize);
			}

			set {
				// Zero, negative and NaN sizes are dropped without error, and the old size stays.
				if(value > 0)
					SetMember<double>(() => FontSize, value);
			}
		}

		[PropertyAttribute()]
		[Category("Appearance")]
		public FontStretch FontStretch {
			get {
				return GetMember<FontStretch>(() => FontStretch);
			}
			set {
				SetMember<FontStretch>(() => FontStretch, value);
			}
		}

		[PropertyAttribute()]
		[Category("Appearance")]
		public FontStyle FontStyle {
			get {
				return GetMember<FontStyle>(() => FontStyle);
			}
			set {
				SetMember<FontStyle>(() => FontStyle, value);
			}
		}

		[PropertyAttribute()]
		[Category("Appearance")]
		public FontWeight FontWeight {
			get {
				return GetMember<FontWeight>(() => FontWeight);
			}
			set {
				SetMember<FontWeight>(() => FontWeight, value);
			}
		}

		[XmlIgnore]
		public ControlStyle Control {
			get;
			set;
		}

		#endregion
		#region Interface Implementations

		protected override ControlStyleComponent DoClone() => new ControlStyleComponent(this);

		#endregion
	}

	public class ControlStyleComponentCollection : ElementCollection<ControlStyle, ControlStyleComponent> {
		#region Constructors

		public ControlStyleComponentCollection(ControlStyle parent) : base(parent)
		{ }

		public ControlStyleComponentCollection(ControlStyle parent, ControlStyleComponentCollection original) : base(parent, original)
		{ }

		#endregion
		#region Protected Methods

		/// <summary>
		/// Unlike the control style collection, this does not take the component out of a previous
		/// control; it only sets the back-reference.
		/// </summary>
		protected override void InsertItem(ControlStyle parent, ControlStyleComponent item) => item.Control = parent;

		#endregion
	}
}
