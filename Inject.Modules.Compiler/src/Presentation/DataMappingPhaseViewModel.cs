using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Framework.Application.Data;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Runtime;
using Microsoft.Practices.Prism.Commands;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// A mapped element's triggers for one task (extract or load) and the triggers still offered
	/// for it. The lists and the toolbar are built on first read; adding and removing change the
	/// element's Triggers. The commands take the row their menu hands on, else the list's
	/// selection (the toolbar's items carry no parameter).
	/// </summary>
	public class DataMappingPhaseViewModel<TTarget, TMapping> : ViewModel, IDataMappingPhaseViewModel<TTarget, TMapping>
		where TTarget : class, IDataElement
		where TMapping : TriggeredMappingElement<TTarget, TMapping>
	{
		#region Fields
		private readonly TriggerTask _Task;
		private readonly TMapping _Element;
		private readonly IDataMappingTriggerFactoryCollectionFactory<TTarget, TMapping> _Offered;
		private readonly Func<ITriggerFactory<TTarget, TMapping>, MappingElementTrigger<TTarget, TMapping>> _Create;
		private readonly Lazy<IDataMappingTriggerListViewModel<TTarget, TMapping>> _Triggers;
		private readonly Lazy<IDataMappingTriggerFactoryListViewModel<TTarget, TMapping>> _Factories;
		private readonly DelegateCommand<object> _AddTriggerCommand;
		private readonly DelegateCommand<object> _RemoveTriggerCommand;
		private readonly Lazy<CommandItemCollection<object>> _Toolbar;
		#endregion
		#region Properties
		public ICommand AddTriggerCommand { get { return _AddTriggerCommand; } }
		public ICommand RemoveTriggerCommand { get { return _RemoveTriggerCommand; } }
		public CommandItemCollection<object> Toolbar { get { return _Toolbar.Value; } }
		public IDataMappingTriggerListViewModel<TTarget, TMapping> Triggers { get { return _Triggers.Value; } }
		public IDataMappingTriggerFactoryListViewModel<TTarget, TMapping> Factories { get { return _Factories.Value; } }
		#endregion
		#region Constructors
		public DataMappingPhaseViewModel(TriggerTask task, TMapping element, IDataMappingTriggerFactoryCollectionFactory<TTarget, TMapping> offered,
			Func<ITriggerFactory<TTarget, TMapping>, MappingElementTrigger<TTarget, TMapping>> create)
		{
			_Task = task;
			_Element = element;
			_Offered = offered;
			_Create = create;
			_AddTriggerCommand = new DelegateCommand<object>(OnAddTrigger, CanAddTrigger);
			_RemoveTriggerCommand = new DelegateCommand<object>(OnRemoveTrigger, CanRemoveTrigger);
			_Triggers = new Lazy<IDataMappingTriggerListViewModel<TTarget, TMapping>>(() => Requery(new DataMappingTriggerListViewModel<TTarget, TMapping>(
				element.Triggers.Where(t => t.Factory.Match(task)), RemoveTriggerCommand), _RemoveTriggerCommand));
			_Factories = new Lazy<IDataMappingTriggerFactoryListViewModel<TTarget, TMapping>>(() => Requery(new DataMappingTriggerFactoryListViewModel<TTarget, TMapping>(
				offered.Create(task, element), AddTriggerCommand), _AddTriggerCommand));
			_Toolbar = new Lazy<CommandItemCollection<object>>(BuildToolbar);
		}
		private CommandItemCollection<object> BuildToolbar()
		{
			var toolbar = new CommandItemCollection<object>();
			toolbar.Add(new CommandItem<object>("Add Trigger", CompilerModulePackUris.Btn16x16AddTriggerUri, AddTriggerCommand));
			toolbar.Add(new CommandItem<object>("Remove Trigger", CompilerModulePackUris.Btn16x16RemoveTriggerUri, RemoveTriggerCommand));
			return toolbar;
		}
		/// <summary>
		/// The command follows the list's selection, which the toolbar's items leave to it.
		/// </summary>
		private static T Requery<T>(T list, DelegateCommand<object> command) where T : INotifyPropertyChanged
		{
			list.PropertyChanged += (s, e) => command.RaiseCanExecuteChanged();
			return list;
		}
		#endregion
		#region Methods
		private IDataMappingTriggerFactoryViewModel<TTarget, TMapping> OfferedItem(object parameter)
		{
			return (parameter ?? (_Factories.IsValueCreated ? Factories.SelectedItem : null)) as IDataMappingTriggerFactoryViewModel<TTarget, TMapping>;
		}
		private IDataMappingTriggerViewModel<TTarget, TMapping> TriggerItem(object parameter)
		{
			return (parameter ?? (_Triggers.IsValueCreated ? Triggers.SelectedItem : null)) as IDataMappingTriggerViewModel<TTarget, TMapping>;
		}
		private bool IsOffered(ITriggerFactory<TTarget, TMapping> factory)
		{
			return _Offered.Create(_Task, _Element).Any(f => f.Equals(factory));
		}
		/// <summary>
		/// Adds a trigger of the offered factory to the element; a factory the element may hold
		/// only once is no longer offered.
		/// </summary>
		private void OnAddTrigger(object parameter)
		{
			ITriggerFactory<TTarget, TMapping> factory = OfferedItem(parameter).Factory;
			var trigger = _Create(factory);
			_Element.Triggers.Add(trigger);

			if (_Triggers.IsValueCreated)
				Triggers.Insert(trigger);
			if (_Factories.IsValueCreated && !IsOffered(factory))
				Factories.Remove(factory);
			_AddTriggerCommand.RaiseCanExecuteChanged();
		}
		/// <summary>
		/// A row or toolbar bound before the factory was taken can't add it a second time.
		/// </summary>
		private bool CanAddTrigger(object parameter)
		{
			var item = OfferedItem(parameter);
			return item != null && IsOffered(item.Factory);
		}
		/// <summary>
		/// Takes the trigger out of the element; its factory is offered again, once, when the
		/// element admits it.
		/// </summary>
		private void OnRemoveTrigger(object parameter)
		{
			MappingElementTrigger<TTarget, TMapping> trigger = TriggerItem(parameter).Trigger;
			_Element.Triggers.Remove(trigger);

			if (_Triggers.IsValueCreated)
				Triggers.Remove(trigger);
			if (_Factories.IsValueCreated && IsOffered(trigger.Factory)
				&& !Factories.Items.OfType<IDataMappingTriggerFactoryViewModel<TTarget, TMapping>>().Any(i => i.Factory.Equals(trigger.Factory)))
				Factories.Insert(trigger.Factory);
			_AddTriggerCommand.RaiseCanExecuteChanged();
		}
		private bool CanRemoveTrigger(object parameter)
		{
			var item = TriggerItem(parameter);
			return item != null && item.Removable && _Element.Triggers.Contains(item.Trigger);
		}
		#endregion
	}
}
