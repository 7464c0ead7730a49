using System.Windows.Input;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// One transform offered for the element.
	/// </summary>
	public class TransformOperationFactoryViewModel<TTarget> : ListViewItemModel<TransformFactory>, ITransformOperationFactoryViewModel<TTarget>
		where TTarget : ModelElement<TTarget>
	{
		private readonly CommandItemCollection<object> _ContextMenu;

		public ITransformFactory<TTarget> Factory { get { return (ITransformFactory<TTarget>)Item; } }
		public CommandItemCollection<object> ContextMenu { get { return _ContextMenu; } }

		public TransformOperationFactoryViewModel(ITransformFactory<TTarget> factory, ICommand addTransformCommand)
			: base((TransformFactory)factory)
		{
			_ContextMenu = new CommandItemCollection<object>();
			_ContextMenu.Add(new CommandItem<object>("Add Transform", CompilerModulePackUris.Btn16x16AddTransformUri, addTransformCommand, () => this));
		}
	}
}
