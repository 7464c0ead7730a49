using System;
using System.ComponentModel;

using Framework.Application.Data;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Data source builder view interface.
    /// </summary>
    public interface IDataSourceCreationViewModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Create data source.
        /// </summary>
        /// <returns>True if data source have been created.</returns>
        Boolean Create();
    }
}
