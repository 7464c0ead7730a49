using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Framework.Application.Data;
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// The triggers of the mapped element in a phase; they are added and removed through the
	/// phase's commands, which each row's context menu hands on.
	/// </summary>
	public class DataMappingTriggerListViewModel<TTarget, TMapping> : ListViewModel<MappingElementTrigger<TTarget, TMapping>>, IDataMappingTriggerListViewModel<TTarget, TMapping>
		where TTarget : class, IDataElement
		where TMapping : TriggeredMappingElement<TTarget, TMapping>
	{
		private readonly ICommand _RemoveTriggerCommand;

		public DataMappingTriggerListViewModel(IEnumerable<MappingElementTrigger<TTarget, TMapping>> triggers, ICommand removeTriggerCommand)
			: base(true)
		{
			_RemoveTriggerCommand = removeTriggerCommand;
			foreach (var trigger in triggers)
				Items.Add(new DataMappingTriggerViewModel<TTarget, TMapping>(trigger, removeTriggerCommand));
		}

		/// <summary>
		/// The new trigger becomes the selected one, so its editor is shown.
		/// </summary>
		public void Insert(MappingElementTrigger<TTarget, TMapping> trigger)
		{
			var item = new DataMappingTriggerViewModel<TTarget, TMapping>(trigger, _RemoveTriggerCommand);
			Items.Add(item);
			SelectedItem = item;
		}

		public void Remove(MappingElementTrigger<TTarget, TMapping> trigger)
		{
			var item = Items.OfType<IDataMappingTriggerViewModel<TTarget, TMapping>>().FirstOrDefault(i => i.Trigger == trigger);
			if (item != null)
				Items.Remove((IListViewItemModel<MappingElementTrigger<TTarget, TMapping>>)item);
		}
	}
}
