/*
 * Helpers for a data-source mapping: removing it from its parent mapping, and resolving it to a
 * DataSource on its connection with the schema loaded.
 */
namespace Inject.Runtime
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Inject.Models.Runtime;
    using Inject.Providers;

    public static class DataSourceMappingExtensions
    {
        public static bool Delete(this DataSourceMapping source)
        {
            return source.Mapping.Sources.Remove(source);
        }

        public static DataSource GetDataSource(this DataSourceMapping source)
        {
            Connection connection = source.Connection;
            // A mapping without a connection resolves to null, without touching any provider.
            if (connection == null)
            {
                return null;
            }

            if (connection.Sources.Count == 0)
            {
                // The connection's source list is filled only when it is empty; the call's result
                // is discarded, so the lookup below reads connection.Sources directly.
                DataSourceCollectionProvider.GetCollection(connection);
            }

            // SingleOrDefault throws if two sources share the mapping's SourceName; when no source
            // matches, null is returned without loading a schema.
            DataSource result = connection.Sources.SingleOrDefault(s => s.Identifier == source.SourceName);
            if (result != null)
            {
                DataSourceSchemaProvider.GetSchema(result);
            }

            return result;
        }
    }
}
