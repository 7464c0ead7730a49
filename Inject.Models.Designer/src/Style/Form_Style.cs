namespace Inject.Models.Designer.Style {
	public class FormStyle : ControlStyle {
		#region Constructors

		protected FormStyle(FormStyle original) : base(original)
		{ }

		public FormStyle()
		{ }

		#endregion
		#region Interface Implementations

		protected override ControlStyle DoClone() => new FormStyle(this);

		#endregion
	}
}
