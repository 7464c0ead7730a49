using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Framework.Extensions;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Infrastructure.Presentation;
using Inject.Runtime;
using Microsoft.Practices.Prism.Commands;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Node of a transform phase's model tree: the phase's operations on the element and the
	/// transforms still offered for it. Both lists are built on first read; subclasses build the
	/// context menu.
	/// </summary>
	public abstract class TransformModelTreeViewItemModel<TTarget> : ElementDescriptorTreeViewItemModel<TTarget>, ITransformModelTreeViewItemModel<TTarget>
		where TTarget : ModelElement<TTarget>, new()
	{
		#region Fields
		private readonly TransformPhase _Phase;
		private readonly Lazy<TransformOperationListViewModel<TTarget>> _Operations;
		private readonly Lazy<TransformOperationFactoryListViewModel<TTarget>> _Factories;
		private readonly DelegateCommand<object> _AddTransformCommand;
		private readonly DelegateCommand<object> _RemoveTransformCommand;
		private readonly CommandItemCollection<object> _Toolbar;
		#endregion
		#region Properties
		protected override ContextMenuOption MenuOptions
		{
			get { return ContextMenuOption.Empty; }
		}
		public override string IconPackUri
		{
			get { return "/Inject.Resources;component/Assets/Images/{0}_16x16.png".FormatWith(Item.GetType().Name); }
		}
		protected TransformPhase Phase { get { return _Phase; } }
		public ITransformOperationListViewModel<TTarget> Operations { get { return _Operations.Value; } }
		public ITransformOperationFactoryListViewModel<TTarget> Factories { get { return _Factories.Value; } }
		public ICommand AddTransformCommand { get { return _AddTransformCommand; } }
		public ICommand RemoveTransformCommand { get { return _RemoveTransformCommand; } }
		public CommandItemCollection<object> Toolbar { get { return _Toolbar; } }
		#endregion
		#region Constructors
		protected TransformModelTreeViewItemModel(TransformPhase phase, TTarget item, ITransformOperationFactoryCollectionFactory<TTarget> factories, ITreeViewItemModel parent, IElementDescriptor<TTarget> descriptor)
			: base(item, parent, null, null, () => descriptor)
		{
			_Phase = phase;
			_AddTransformCommand = new DelegateCommand<object>(OnAddTransform, CanAddTransform);
			_RemoveTransformCommand = new DelegateCommand<object>(OnRemoveTransform, CanRemoveTransform);
			_Operations = new Lazy<TransformOperationListViewModel<TTarget>>(() => Requery(new TransformOperationListViewModel<TTarget>(
				phase.Operations.OfType<TransformPhaseOperation<TTarget>>().Where(o => o.ModelUid == item.Uid), RemoveTransformCommand), _RemoveTransformCommand));
			_Factories = new Lazy<TransformOperationFactoryListViewModel<TTarget>>(() => Requery(new TransformOperationFactoryListViewModel<TTarget>(
				factories.Create(phase, item), AddTransformCommand), _AddTransformCommand));
			_Toolbar = new CommandItemCollection<object>();
			_Toolbar.Add(new CommandItem<object>("Add Transform", CompilerModulePackUris.Btn16x16AddTransformUri, AddTransformCommand));
			_Toolbar.Add(new CommandItem<object>("Remove Transform", CompilerModulePackUris.Btn16x16RemoveTransformUri, RemoveTransformCommand));
			_Toolbar.Add(new CommandItem<object>("Properties", "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/properties_16x16.png", ShowPropertyViewCommand, () => this));
		}
		/// <summary>
		/// The command follows the list's selection, on which the toolbar's items act.
		/// </summary>
		private static T Requery<T>(T list, DelegateCommand<object> command) where T : INotifyPropertyChanged
		{
			list.PropertyChanged += (s, e) => command.RaiseCanExecuteChanged();
			return list;
		}
		#endregion
		#region Methods
		/// <summary>
		/// Adds the offered transform to the phase for this element: the row's own (its menu) or the
		/// selected one (the toolbar). Lists not built yet are built from the phase when first read.
		/// </summary>
		private void OnAddTransform(object parameter)
		{
			ITransformFactory<TTarget> factory = ((ITransformOperationFactoryViewModel<TTarget>)(parameter ?? Factories.SelectedItem)).Factory;
			var operation = new TransformPhaseOperation<TTarget>(Item, new ModelElementOperation<TTarget>(factory));
			Phase.Operations.Add(operation);

			if (_Operations.IsValueCreated)
				Operations.Insert(operation);
			if (_Factories.IsValueCreated)
				Factories.Remove(factory);
		}
		private bool CanAddTransform(object parameter)
		{
			return (parameter ?? Factories.SelectedItem) is ITransformOperationFactoryViewModel<TTarget>;
		}
		/// <summary>
		/// Takes the operation (the row's own, or the selected one) out of the phase; its transform
		/// is offered again when the phase admits it.
		/// </summary>
		private void OnRemoveTransform(object parameter)
		{
			TransformPhaseOperation<TTarget> operation = ((ITransformOperationViewModel<TTarget>)(parameter ?? Operations.SelectedItem)).PhaseOperation;
			Phase.Operations.Remove(operation);

			if (_Operations.IsValueCreated)
				Operations.Remove(operation);
			if (_Factories.IsValueCreated)
			{
				var offered = new TransformOperationFactoryCollection<TTarget>();
				offered.TryInsert(Phase, Item, operation.Operation.Factory);
				if (offered.Count > 0)
					Factories.Insert(offered[0]);
			}
		}
		private bool CanRemoveTransform(object parameter)
		{
			return (parameter ?? Operations.SelectedItem) is ITransformOperationViewModel<TTarget>;
		}
		#endregion
	}
}
