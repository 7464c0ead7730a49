/*
 * Declares the form-control style components, one class per control kind, each deriving from
 * FormStyleComponent and adding no properties of its own. Each overrides TargetType to name the
 * model element it styles. Buttons target Modeler.Classifier, while check boxes, combo boxes,
 * labels, radio buttons and text boxes target Modeler.Property.
 */
using System;
using System.Xml.Serialization;

namespace Inject.Models.Designer.Style {
	/// <summary>
	/// Each concrete kind is listed here so that a slot typed as FormStyleComponent can serialize
	/// any of them; a new kind needs an entry.
	/// </summary>
	[XmlInclude(typeof(TextBoxStyle))]
	[XmlInclude(typeof(ComboBoxStyle))]
	[XmlInclude(typeof(LabelStyle))]
	[XmlInclude(typeof(ButtonStyle))]
	[XmlInclude(typeof(CheckBoxStyle))]
	[XmlInclude(typeof(RadioButtonStyle))]
	public class FormStyleComponent : ControlStyleComponent {
		#region Constructors

		/// <summary>
		/// Protected, so only subclasses chain to this copy constructor.
		/// </summary>
		protected FormStyleComponent(FormStyleComponent original) : base(original)
		{ }

		public FormStyleComponent()
		{ }

		#endregion
	}

	public class CheckBoxStyle : FormStyleComponent {
		#region Constructors

		protected CheckBoxStyle(CheckBoxStyle original) : base(original)
		{ }

		public CheckBoxStyle()
		{ }

		#endregion

		public override Type TargetType => typeof(Modeler.Property);
	}

	public class ComboBoxStyle : FormStyleComponent {
		#region Constructors

		protected ComboBoxStyle(ComboBoxStyle original) : base(original)
		{ }

		public ComboBoxStyle()
		{ }

		#endregion

		public override Type TargetType => typeof(Modeler.Property);
	}

	public class ButtonStyle : FormStyleComponent {
		#region Constructors

		protected ButtonStyle(ButtonStyle original) : base(original)
		{ }

		public ButtonStyle()
		{ }

		#endregion

		/// <summary>
		/// Buttons are the only kind here mapped to a classifier rather than a property.
		/// </summary>
		public override Type TargetType => typeof(Modeler.Classifier);
	}

	public class LabelStyle : FormStyleComponent {
		#region Constructors

		protected LabelStyle(LabelStyle original) : base(original)
		{ }

		public LabelStyle()
		{ }

		#endregion

		public override Type TargetType => typeof(Modeler.Property);
	}

	public class RadioButtonStyle : FormStyleComponent {
		#region Constructors

		protected RadioButtonStyle(RadioButtonStyle original) : base(original)
		{ }

		public RadioButtonStyle()
		{ }

		#endregion

		public override Type TargetType => typeof(Modeler.Property);
	}

	public class TextBoxStyle : FormStyleComponent {
		#region Constructors

		protected TextBoxStyle(TextBoxStyle original) : base(original)
		{ }

		public TextBoxStyle()
		{ }

		#endregion

		public override Type TargetType => typeof(Modeler.Property);
	}
}
