#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;

using Inject.Models;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Integration;

#endregion

namespace Inject.Modules.Modeler.Integration
{

    #region IPropertySelector Interface

    /// <summary>
    /// IPropertySelector interface.
    /// </summary>
    public interface IPropertySelector : Infrastructure.Integration.IElementDescriptor, INotifyPropertyChanged
    {

        #region Methods

        /// <summary>
        /// Gets from properties.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        List<Object> GetFromProperties();

        /// <summary>
        /// Gets to properties.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        List<Object> GetToProperties();

        #endregion

    }

    #endregion

}
