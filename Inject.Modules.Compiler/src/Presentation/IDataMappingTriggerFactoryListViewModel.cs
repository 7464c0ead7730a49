using System.ComponentModel;
using System.Windows;

using Framework.Application.Data;
using Framework.Presentation;

using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    using Integration;

    /// <summary>
    /// Trigger factory list interface. 
    /// </summary>
    public interface IDataMappingTriggerFactoryListViewModel<TTarget, TMapping> :
        IListViewModel<TriggerFactory>, INotifyPropertyChanged,
        IViewModelSelector<IListViewItemModel<TriggerFactory>>
        where TTarget : class, IDataElement
        where TMapping : TriggeredMappingElement<TTarget, TMapping>
    {
        /// <summary>
        /// Insert the specified trigger factory to data mapping.
        /// </summary>
        /// <param name="factory"></param>
        void Insert(ITriggerFactory<TTarget, TMapping> factory);

        /// <summary>
        /// Remove the specified trigger factory from data mapping.
        /// </summary>
        /// <param name="factory"></param>
        void Remove(ITriggerFactory<TTarget, TMapping> factory);
    }
}
