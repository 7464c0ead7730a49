/*
 * Removes a property mapping from its owning entity mapping's property list and returns the Remove
 * result, which is false if it was absent.
 */
namespace Inject.Runtime
{
    using System.Diagnostics.CodeAnalysis;
    using Inject.Models.Runtime;

    public static class DataPropertyMappingExtensions
    {
        public static bool Delete(this DataPropertyMapping property)
        {
            return property.Entity.Properties.Remove(property);
        }
    }
}
