namespace Inject.Models.Designer.Style {
	public class GridStyle : ControlStyle {
		#region Constructors

		protected GridStyle(GridStyle original) : base(original)
		{ }

		public GridStyle()
		{ }

		#endregion
		#region Interface Implementations

		protected override ControlStyle DoClone() => new GridStyle(this);

		#endregion
	}

	public class GridStyleComponent : ControlStyleComponent {
		#region Constructors

		protected GridStyleComponent(GridStyleComponent original) : base(original)
		{ }

		public GridStyleComponent()
		{ }

		#endregion
		#region Interface Implementations

		protected override ControlStyleComponent DoClone() => new GridStyleComponent(this);

		#endregion
	}
}
