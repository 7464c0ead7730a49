using System;
using System.ComponentModel;

using Framework.Application.Data;
using Framework.Presentation;

using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    using Infrastructure.Presentation;
    using Integration;

    /// <summary>
    /// Data mapping tree view item interface.<para/>
    /// Represent a mapping between trigger factories and target.
    /// </summary>
    public interface IDataMappingTreeViewItemModel : ITreeViewItemModel, IElementViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Data mapping name interface.
        /// </summary>
        string MappingName { get; }

        /// <summary>
        /// Get data mapping triggered state.
        /// </summary>
        bool Triggered { get; }

        /// <summary>
        /// Data mapping read mode interface.
        /// </summary>
        bool ReadMode { get; }

        /// <summary>
        /// Data mapping write mode interface.
        /// </summary>
        bool WriteMode { get; }

        /// <summary>
        /// Data mapping matching interface.
        /// </summary>
        bool IsMatching { get; }

        /// <summary>
        /// Verify if the viewmodel satisfies supplied filter.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        Boolean Satisfy(DataMappingFilter filter);

        /// <summary>
        /// Remap command.
        /// </summary>
        System.Windows.Input.ICommand RemapCommand { get; }
    }


    /// <summary>
    /// Data mapping tree view item interface.<para/>
    /// Represent a mapping between trigger factories and target.
    /// </summary>
    public interface IDataMappingTreeViewItemModel<TTarget, TMapping> : IDataMappingTreeViewItemModel
        where TTarget : class, IDataElement
        where TMapping : TriggeredMappingElement<TTarget, TMapping>, new()
    {
        /// <summary>
        /// Extraction mapping phase.
        /// </summary>
        IDataMappingPhaseViewModel<TTarget, TMapping> Extract { get; }

        /// <summary>
        /// Loading mapping phase.
        /// </summary>
        IDataMappingPhaseViewModel<TTarget, TMapping> Load { get; }
    }
}
