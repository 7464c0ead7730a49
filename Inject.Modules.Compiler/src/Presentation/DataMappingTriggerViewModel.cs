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
	/// One trigger of the mapped element; its Type picks the trigger's editor template. The
	/// context menu is built on first read.
	/// </summary>
	public class DataMappingTriggerViewModel<TTarget, TMapping> : ListViewItemModel<MappingElementTrigger<TTarget, TMapping>>, IDataMappingTriggerViewModel<TTarget, TMapping>
		where TTarget : class, IDataElement
		where TMapping : TriggeredMappingElement<TTarget, TMapping>
	{
		private readonly Lazy<IMappingElementTriggerTemplate<TTarget, TMapping>> _Template;
		private readonly Lazy<MappingElementTriggerDescriptor<TTarget, TMapping>> _Descriptor;
		private readonly Lazy<CommandItemCollection<object>> _ContextMenu;

		public MappingElementTrigger<TTarget, TMapping> Trigger { get { return Item; } }
		public ITriggerFactory<TTarget, TMapping> Factory { get { return Item.Factory; } }
		public IMappingElementTriggerTemplate<TTarget, TMapping> Template { get { return _Template.Value; } }
		public Type Type { get { return Factory.Type; } }
		/// <summary>
		/// An automatic trigger is rebuilt with its mapping, so only the others are removed.
		/// </summary>
		public bool Removable { get { return !Factory.Auto; } }
		public MappingElementTriggerDescriptor<TTarget, TMapping> Descriptor { get { return _Descriptor.Value; } }
		public CommandItemCollection<object> ContextMenu { get { return _ContextMenu.Value; } }

		public DataMappingTriggerViewModel(MappingElementTrigger<TTarget, TMapping> item, ICommand removeTriggerCommand)
			: base(item)
		{
			_Template = new Lazy<IMappingElementTriggerTemplate<TTarget, TMapping>>(() => Item.Template);
			_Descriptor = new Lazy<MappingElementTriggerDescriptor<TTarget, TMapping>>(() => new MappingElementTriggerDescriptor<TTarget, TMapping>(Item));
			_ContextMenu = new Lazy<CommandItemCollection<object>>(() => BuildContextMenu(removeTriggerCommand));
		}

		private CommandItemCollection<object> BuildContextMenu(ICommand removeTriggerCommand)
		{
			var menu = new CommandItemCollection<object>();
			menu.Add(new CommandItem<object>("Remove Trigger", CompilerModulePackUris.Btn16x16RemoveTriggerUri, removeTriggerCommand, () => this));
			return menu;
		}
	}
}
