#region Using Directives

using System;
using System.Collections.Generic;

using Inject.Models;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Integration;

#endregion

namespace Inject.Modules.Modeler.Integration
{

    #region IClassifierSelector Interface

    /// <summary>
    /// IClassifierSelector interface.
    /// </summary>
    public interface IClassifierSelector : Infrastructure.Integration.IElementDescriptor
    {

        #region Methods

        /// <summary>
        /// Gets classifiers.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        List<Object> GetClassifiers();

        #endregion

    }

    #endregion

}
