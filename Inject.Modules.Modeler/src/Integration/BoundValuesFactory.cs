using Inject.Models.Modeler;
using System.Collections.Generic;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Provides a factory for creating axis bound values from cube data.
    /// </summary>
    public sealed class BoundValuesFactory
    {
        /// <summary>
        /// Gets the collection of values for a <see cref="Bound" /> instance; no values are provided, so the result is null.
        /// </summary>        
        /// <param name="bound">The <see cref="Bound" /> instance to use to create the value collection.</param>
        public static IList<object> Create(Bound bound)
        {
            // Callers must handle null, since this always returns null and never an empty list.
            return null;
        }
    }
}
