using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Framework.Application.Data;
using Framework.Interactivity;
using Framework.Presentation;

using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    using Integration;

    /// <summary>
    /// Base data mapping phase interface.
    /// </summary>
    public interface IDataMappingPhaseViewModel<TTarget, TMapping> : IViewModel, INotifyPropertyChanged
        where TTarget : class, IDataElement
        where TMapping : TriggeredMappingElement<TTarget, TMapping>
    {
        /// <summary>
        /// Adding new trigger command interface.
        /// </summary>
        ICommand AddTriggerCommand { get; }

        /// <summary>
        /// Removing trigger command interface.
        /// </summary>
        ICommand RemoveTriggerCommand { get; }

        /// <summary>
        /// Data mapping phase toolbar interface.
        /// </summary>
        CommandItemCollection<Object> Toolbar { get; }

        /// <summary>
        /// Data mapping triggers interface.
        /// </summary>
        IDataMappingTriggerListViewModel<TTarget, TMapping> Triggers { get; }

        /// <summary>
        /// Data mapping trigger factories interface.
        /// </summary>
        IDataMappingTriggerFactoryListViewModel<TTarget, TMapping> Factories { get; }
    }
}
