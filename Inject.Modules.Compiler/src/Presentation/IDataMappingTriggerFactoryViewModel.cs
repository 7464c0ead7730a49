using System;
using System.ComponentModel;
using System.Windows;

using Framework.Application.Data;
using Framework.Presentation;
using Framework.Interactivity;

using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    using Integration;

    /// <summary>
    /// Trigger factory viewmodel interface. 
    /// </summary>
    public interface IDataMappingTriggerFactoryViewModel<TTarget, TMapping> : IListViewItemModel, INotifyPropertyChanged,
        IItemPresenter where TTarget : class, IDataElement where TMapping : TriggeredMappingElement<TTarget, TMapping>
    {
        /// <summary>
        /// Viewmodel delegate descriptor interface.
        /// </summary>
        TriggerFactoryDescriptorDescriptor Descriptor { get; }

        /// <summary>
        /// Viewmodel model source interface.
        /// </summary>
        ITriggerFactory<TTarget, TMapping> Factory { get; }

        /// <summary>
        /// Viewmodel context menu.
        /// </summary>
        CommandItemCollection<Object> ContextMenu { get; }
    }
}
