/*
 * A view model over one part of a larger item that passes its dirty state up to the view model of
 * the whole.
 */
namespace Framework.Presentation
{
	public class ComponentViewModel<TComposite, TComponent> : DynamicObjectViewModel<TComponent>
		where TComposite : class, new()
		where TComponent : class, new()
	{
		private readonly IItemViewModel<TComposite> _CompositeViewModel;
		protected IItemViewModel<TComposite> CompositeViewModel
		{
			get { return this._CompositeViewModel; }
		}

		public override bool Dirty
		{
			set
			{
				// Only actual changes are passed on. Setting false also clears the composite's
				// flag.
				if(base.Dirty != value)
				{
					base.Dirty = value;
					this.CompositeViewModel.Dirty = value;
				}
			}
		}

		public ComponentViewModel(TComponent item, IItemViewModel<TComposite> compositeViewModel)
			: base(item)
		{
			this._CompositeViewModel = compositeViewModel;
		}
	}
}
