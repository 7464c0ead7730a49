/*
 * Tree view model for one transform phase, rooted at a TransformModelViewModel built over the
 * phase. It offers a command that shows the selected node's properties and a command that opens
 * the selected node's own view. Each selection change checks both commands again and publishes the
 * selected item as the property view's data context, so that view follows the selection.
 */
using System;
using System.Windows.Input;
using Framework.Application.Infrastructure;
using Framework.Events;
using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure.Presentation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;

namespace Inject.Modules.Compiler.Presentation
{
	public class TransformModelTreeViewModel : TreeViewModel, ITransformModelTreeViewModel
	{
		#region Fields
		private readonly IEventAggregator _EventAggregator;
		private readonly DelegateCommand<object> _ShowPropertyViewCommand;
		private readonly DelegateCommand<object> _OpenCurrentCommand;
		#endregion
		#region Properties
		private IEventAggregator EventAggregator { get { return _EventAggregator; } }
		public ICommand ShowPropertyViewCommand { get { return _ShowPropertyViewCommand; } }
		public ICommand OpenCurrentCommand { get { return _OpenCurrentCommand; } }
		#endregion
		#region Constructors
		public TransformModelTreeViewModel(TransformPhase item)
			: base(new TransformModelViewModel(item), true)
		{
			// The aggregator is resolved once and used by both commands and the selection handler.
			_EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

			_ShowPropertyViewCommand = new DelegateCommand<object>(OnShowProperties, CanShowProperties);
			// The can-execute check enables opening only when the selected item implements
			// IOpenViewHandler, and the handler casts to that interface.
			_OpenCurrentCommand = new DelegateCommand<object>(o => ((IOpenViewHandler)SelectedItem).OpenView(EventAggregator), o => SelectedItem is IOpenViewHandler);
		}
		#endregion
		#region Methods
		private void OnShowProperties(object current)
		{
			EventAggregator.GetEvent<ViewRequestEvent<Type>>().Publish(new ViewRequest<Type>(typeof(IElementPropertyView), SelectedItem, ViewRequestType.Show));
		}
		private bool CanShowProperties(object current)
		{
			// With no node selected, the property view command is disabled.
			return SelectedItem != null;
		}
		protected override void RaiseSelectedItemChanged()
		{
			base.RaiseSelectedItemChanged();

			ShowPropertyViewCommand.RaiseCanExecuteChanged<object>();
			_OpenCurrentCommand.RaiseCanExecuteChanged();

			// The selected item is published even when it is null.
			EventAggregator.GetEvent<DataContextEvent<IElementPropertyView>>().Publish(SelectedItem);
		}
		#endregion
	}
}
