using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Framework.Application.Data;
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// The triggers still offered for the mapped element in a phase; each row's context menu adds
	/// its trigger through the phase's command.
	/// </summary>
	public class DataMappingTriggerFactoryListViewModel<TTarget, TMapping> : ListViewModel<TriggerFactory>, IDataMappingTriggerFactoryListViewModel<TTarget, TMapping>
		where TTarget : class, IDataElement
		where TMapping : TriggeredMappingElement<TTarget, TMapping>
	{
		private readonly ICommand _AddTriggerCommand;

		public DataMappingTriggerFactoryListViewModel(IEnumerable<ITriggerFactory<TTarget, TMapping>> factories, ICommand addTriggerCommand)
			: base(true)
		{
			_AddTriggerCommand = addTriggerCommand;
			foreach (var factory in factories)
				Insert(factory);
		}

		public void Insert(ITriggerFactory<TTarget, TMapping> factory)
		{
			Items.Add(new DataMappingTriggerFactoryViewModel<TTarget, TMapping>(factory, _AddTriggerCommand));
		}

		/// <summary>
		/// Factories are equal by their type, so another instance of the same plug-in matches.
		/// </summary>
		public void Remove(ITriggerFactory<TTarget, TMapping> factory)
		{
			var item = Items.OfType<IDataMappingTriggerFactoryViewModel<TTarget, TMapping>>().FirstOrDefault(i => i.Factory.Equals(factory));
			if (item != null)
				Items.Remove((IListViewItemModel<TriggerFactory>)item);
		}
	}
}
