using Inject.Models.Modeler;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Provides a factory for creating new <see cref="PropertyValue" /> instances.
    /// </summary>
    public sealed class PropertyValueFactory
    {
        /// <summary>
        /// Creates a new <see cref="PropertyValue"/> and adds it to the collection.
        /// </summary>        
        /// <param name="collection">The <see cref="PropertyValueCollection" /> that is the parent of the property value.</param>        
        /// <returns>The new <see cref="PropertyValue"/> instance.</returns>
        public static PropertyValue Create(PropertyValueCollection collection)
        {
            // This is created directly rather than through a unit of work and appended to the end
            // of the collection.
            var result = new PropertyValue();
            collection.Add(result);
            return result;
        }
    }
}
