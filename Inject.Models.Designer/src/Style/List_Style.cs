namespace Inject.Models.Designer.Style {
	public class ListStyle : ControlStyle {
		#region Constructors

		protected ListStyle(ListStyle original) : base(original)
		{ }

		public ListStyle()
		{ }

		#endregion
		#region Interface Implementations

		protected override ControlStyle DoClone() => new ListStyle(this);

		#endregion
	}

	public class ListStyleComponent : ControlStyleComponent {
		#region Constructors

		protected ListStyleComponent(ListStyleComponent original) : base(original)
		{ }

		public ListStyleComponent()
		{ }

		#endregion
		#region Interface Implementations

		protected override ControlStyleComponent DoClone() => new ListStyleComponent(this);

		#endregion
	}
}
