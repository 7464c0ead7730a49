using System;
using System.ComponentModel;
using System.Windows;

using Framework.Presentation;
using Framework.Application.Data;
using Framework.Interactivity;

using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    using Integration;

    /// <summary>
    /// Data mapping trigger viewmodel interface.
    /// </summary>
    public interface IDataMappingTriggerViewModel<TTarget, TMapping> :
        IListViewItemModel, INotifyPropertyChanged, IItemPresenter, IDelegateDescriptor
        where TTarget : class, IDataElement
        where TMapping : TriggeredMappingElement<TTarget, TMapping>
    {
        /// <summary>
        /// Viewmodel model interface.
        /// </summary>
        MappingElementTrigger<TTarget, TMapping> Trigger { get; }

        /// <summary>
        /// Viewmodel model factory interface.
        /// </summary>
        ITriggerFactory<TTarget, TMapping> Factory { get; }

        /// <summary>
        /// Viewmodel model template interface.
        /// </summary>
        IMappingElementTriggerTemplate<TTarget, TMapping> Template { get; }

        /// <summary>
        /// Get item removable interface.
        /// </summary>
        Boolean Removable { get; }

        /// <summary>
        /// Viewmodel delegate descriptor interface.
        /// </summary>
        MappingElementTriggerDescriptor<TTarget, TMapping> Descriptor { get; }

        /// <summary>
        /// Viewmodel context menu.
        /// </summary>
        CommandItemCollection<Object> ContextMenu { get; }
   }
}
