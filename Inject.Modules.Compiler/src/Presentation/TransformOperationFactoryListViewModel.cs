using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// The transforms still offered for one element; each row's context menu adds its transform
	/// through the tree node's command.
	/// </summary>
	public class TransformOperationFactoryListViewModel<TTarget> : ListViewModel<TransformFactory>, ITransformOperationFactoryListViewModel<TTarget>
		where TTarget : ModelElement<TTarget>
	{
		private readonly ICommand _AddTransformCommand;

		public TransformOperationFactoryListViewModel(IEnumerable<ITransformFactory<TTarget>> factories, ICommand addTransformCommand)
			: base(true)
		{
			_AddTransformCommand = addTransformCommand;
			foreach (var factory in factories)
				Insert(factory);
		}

		public void Insert(ITransformFactory<TTarget> factory)
		{
			Items.Add(new TransformOperationFactoryViewModel<TTarget>(factory, _AddTransformCommand));
		}

		/// <summary>
		/// Factories are equal by their type, so another instance of the same plug-in matches.
		/// </summary>
		public void Remove(ITransformFactory<TTarget> factory)
		{
			var item = Items.OfType<ITransformOperationFactoryViewModel<TTarget>>().FirstOrDefault(i => i.Factory.Equals(factory));
			if (item != null)
				Items.Remove((IListViewItemModel<TransformFactory>)item);
		}
	}
}
