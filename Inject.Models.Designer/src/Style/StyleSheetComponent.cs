/*
 * Defines the layout, brush and border settings shared by every style-sheet part, on top of the
 * typed cloning of ComponentDescriptor. Each property stores and reads its value through GetMember
 * and SetMember and names itself with a lambda, so no fields are declared here. Category
 * attributes group the properties in the property grid, and the brush properties route their
 * editor through BrushEditorLocator.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Inject.Models.Designer.Controls;

namespace Inject.Models.Designer.Style {
	public abstract class StyleSheetComponent<T> : ComponentDescriptor<T>, IStyleSheetComponent<T> where T : IStyleSheetComponent {
		#region Constructors

		protected StyleSheetComponent(StyleSheetComponent<T> original) : base(original)
		{ }

		protected StyleSheetComponent()
		{ }

		#endregion
		#region Public Methods

		protected override void SetDefaultValues() {
			base.SetDefaultValues();
			// NaN is the WPF value for an unset size, which lets the control size itself; stretch
			// alignment fills the space it is given.
			Height = double.NaN;
			Width = double.NaN;
			HorizontalAlignment = HorizontalAlignment.Stretch;
			VerticalAlignment = VerticalAlignment.Stretch;
		}

		#endregion
		#region Properties

		[PropertyAttribute]
		[Category("Common")]
		public bool IsDefault {
			get {
				return GetMember<bool>(() => IsDefault);
			}
			set {
				SetMember<bool>(() => IsDefault, value);
			}
		}

		[PropertyAttribute()]
		[Category("Layout")]
		public double Height {
			get {
				return GetMember<double>(() => Height);
			}
			set {
				SetMember<double>(() => Height, value);
			}
		}

		[PropertyAttribute()]
		[Category("Layout")]
		public double Width {
			get {
				return GetMember<double>(() => Width);
			}
			set {
				SetMember<double>(() => Width, value);
			}
		}

		[PropertyAttribute()]
		[Category("Layout")]
		public HorizontalAlignment HorizontalAlignment {
			get {
				return GetMember<HorizontalAlignment>(() => HorizontalAlignment);
			}
			set {
				SetMember<HorizontalAlignment>(() => HorizontalAlignment, value);
			}
		}

		[PropertyAttribute()]
		[Category("Layout")]
		public VerticalAlignment VerticalAlignment {
			get {
				return GetMember<VerticalAlignment>(() => VerticalAlignment);
			}
			set {
				SetMember<VerticalAlignment>(() => VerticalAlignment, value);
			}
		}

		[PropertyAttribute()]
		[Category("Brush")]
		[Editor(typeof(BrushEditorLocator), typeof(BrushEditorLocator))]
		public Inject.Models.Designer.Brush Background {
			get {
				return GetMember<Inject.Models.Designer.Brush>(() => Background);
			}
			set {
				SetMember<Inject.Models.Designer.Brush>(() => Background, value);
			}
		}

		[PropertyAttribute()]
		[Category("Brush")]
		[Editor(typeof(BrushEditorLocator), typeof(BrushEditorLocator))]
		public Inject.Models.Designer.Brush Foreground {
			get {
				return GetMember<Inject.Models.Designer.Brush>(() => Foreground);
			}
			set {
				SetMember<Inject.Models.Designer.Brush>(() => Foreground, value);
			}
		}

		[PropertyAttribute()]
		[Category("Border")]
		[Editor(typeof(BrushEditorLocator), typeof(BrushEditorLocator))]
		public Inject.Models.Designer.Brush BorderBrush {
			get {
				return GetMember<Inject.Models.Designer.Brush>(() => BorderBrush);
			}
			set {
				SetMember<Inject.Models.Designer.Brush>(() => BorderBrush, value);
			}
		}

		[PropertyAttribute()]
		[Category("Border")]
		public Thickness BorderThickness {
			get {
				return GetMember<Thickness>(() => BorderThickness);
			}
			set {
				SetMember<Thickness>(() => BorderThickness, value);
			}
		}

		#endregion
	}
}
