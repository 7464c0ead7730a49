using System;
using System.Windows.Input;
using Framework.Application.Data;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// One trigger offered for the mapped element in a phase. The context menu is built on first
	/// read.
	/// </summary>
	public class DataMappingTriggerFactoryViewModel<TTarget, TMapping> : ListViewItemModel<TriggerFactory>, IDataMappingTriggerFactoryViewModel<TTarget, TMapping>
		where TTarget : class, IDataElement
		where TMapping : TriggeredMappingElement<TTarget, TMapping>
	{
		private readonly Lazy<TriggerFactoryDescriptorDescriptor> _Descriptor;
		private readonly Lazy<CommandItemCollection<object>> _ContextMenu;

		public ITriggerFactory<TTarget, TMapping> Factory { get { return (ITriggerFactory<TTarget, TMapping>)Item; } }
		public TriggerFactoryDescriptorDescriptor Descriptor { get { return _Descriptor.Value; } }
		public CommandItemCollection<object> ContextMenu { get { return _ContextMenu.Value; } }

		public DataMappingTriggerFactoryViewModel(ITriggerFactory<TTarget, TMapping> factory, ICommand addTriggerCommand)
			: base((TriggerFactory)factory)
		{
			_Descriptor = new Lazy<TriggerFactoryDescriptorDescriptor>(() => new TriggerFactoryDescriptorDescriptor(Item));
			_ContextMenu = new Lazy<CommandItemCollection<object>>(() => BuildContextMenu(addTriggerCommand));
		}

		private CommandItemCollection<object> BuildContextMenu(ICommand addTriggerCommand)
		{
			var menu = new CommandItemCollection<object>();
			menu.Add(new CommandItem<object>("Add Trigger", CompilerModulePackUris.Btn16x16AddTriggerUri, addTriggerCommand, () => this));
			return menu;
		}
	}
}
