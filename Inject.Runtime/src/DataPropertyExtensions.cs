/*
 * Resolves a schema provider from the connection behind a property's entity and asks it for the
 * property's default value; when the factory yields no provider, the result is null.
 */
namespace Inject.Runtime
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using Inject.Models.Runtime;
    using Inject.Providers;

    public static class DataPropertyExtensions
    {
        public static Object GetDefault(this DataProperty property)
        {
            ISchemaProvider provider = SchemaProviderFactory.Create(property.Entity.Source.Connection.Provider);
            return provider == null ? null : provider.GetDefaultValue(property);
        }
    }
}
