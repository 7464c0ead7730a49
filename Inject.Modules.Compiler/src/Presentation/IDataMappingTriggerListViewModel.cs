using System.ComponentModel;
using System.Windows;

using Framework.Application.Data;
using Framework.Presentation;

using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	using Integration;

	/// <summary>
	/// Trigger list view model interface.
	/// </summary>
	public interface IDataMappingTriggerListViewModel<TTarget, TMapping> : IListViewModel<MappingElementTrigger<TTarget, TMapping>>, INotifyPropertyChanged,
		IViewModelSelector<IListViewItemModel<MappingElementTrigger<TTarget, TMapping>>>
		where TTarget : class, IDataElement
		where TMapping : TriggeredMappingElement<TTarget, TMapping>
	{
		/// <summary>
		/// Insert the specified data mapping trigger to viewmodel.
		/// </summary>
		/// <param name="trigger">Trigger to insert.</param>
		void Insert(MappingElementTrigger<TTarget, TMapping> trigger);

        /// <summary>
        /// Remove the specified data mapping trigger.  
        /// </summary>
        /// <param name="trigger"></param>
        void Remove(MappingElementTrigger<TTarget, TMapping> trigger);
    }
}
