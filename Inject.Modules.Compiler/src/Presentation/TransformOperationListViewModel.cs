using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// The phase's operations on one element; they are added and removed through the tree node's
	/// commands, which each row's context menu hands on.
	/// </summary>
	public class TransformOperationListViewModel<TTarget> : ListViewModel<TransformPhaseOperation<TTarget>>, ITransformOperationListViewModel<TTarget>
		where TTarget : ModelElement<TTarget>
	{
		private readonly ICommand _RemoveTransformCommand;

		public TransformOperationListViewModel(IEnumerable<TransformPhaseOperation<TTarget>> operations, ICommand removeTransformCommand)
			: base(true)
		{
			_RemoveTransformCommand = removeTransformCommand;
			foreach (var operation in operations)
				Items.Add(new TransformOperationViewModel<TTarget>(operation, removeTransformCommand));
		}

		/// <summary>
		/// The new operation becomes the selected one, so its editor is shown.
		/// </summary>
		public void Insert(TransformPhaseOperation<TTarget> transform)
		{
			var item = new TransformOperationViewModel<TTarget>(transform, _RemoveTransformCommand);
			Items.Add(item);
			SelectedItem = item;
		}

		public void Remove(TransformPhaseOperation<TTarget> transform)
		{
			var item = Items.OfType<ITransformOperationViewModel<TTarget>>().FirstOrDefault(i => i.PhaseOperation == transform);
			if (item != null)
				Items.Remove((IListViewItemModel<TransformPhaseOperation<TTarget>>)item);
		}
	}
}
