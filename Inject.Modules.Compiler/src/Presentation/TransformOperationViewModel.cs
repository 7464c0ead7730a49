using System;
using System.Windows.Input;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// One operation of the phase; its Type picks the transform's editor template.
	/// </summary>
	public class TransformOperationViewModel<TTarget> : ListViewItemModel<TransformPhaseOperation<TTarget>>, ITransformOperationViewModel<TTarget>
		where TTarget : ModelElement<TTarget>
	{
		private readonly Lazy<IModelElementTransformTemplate<TTarget>> _Template;
		private readonly CommandItemCollection<object> _ContextMenu;

		public TransformPhaseOperation<TTarget> PhaseOperation { get { return Item; } }
		public ModelElementOperation<TTarget> Operation { get { return Item.Operation; } }
		public ITransformFactory<TTarget> Factory { get { return Item.Operation.Factory; } }
		public IModelElementTransformTemplate<TTarget> Template { get { return _Template.Value; } }
		public Type Type { get { return Factory.Type; } }
		public CommandItemCollection<object> ContextMenu { get { return _ContextMenu; } }

		public TransformOperationViewModel(TransformPhaseOperation<TTarget> item, ICommand removeTransformCommand)
			: base(item)
		{
			_Template = new Lazy<IModelElementTransformTemplate<TTarget>>(() => Item.Operation.Template);
			_ContextMenu = new CommandItemCollection<object>();
			_ContextMenu.Add(new CommandItem<object>("Remove Transform", CompilerModulePackUris.Btn16x16RemoveTransformUri, removeTransformCommand, () => this));
		}
	}
}
