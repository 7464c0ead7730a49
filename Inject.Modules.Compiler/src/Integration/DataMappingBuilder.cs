/*
 * Refreshes every data source mapping of a data mapping against the live connections, using the
 * model of the mapping's application.
 */
using System.Linq;
using Framework.Integration;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Providers;
using Inject.Runtime;
using CommonServiceLocator;
using Model = Inject.Models.Modeler.Model;
using Inject.Models.Modeler;

namespace Inject.Modules.Compiler.Integration
{
    public sealed class DataMappingBuilder
    {
        public static void Refresh(DataMapping mapping)
        {
            Model model = mapping.Application.Model;

            foreach (DataSourceMapping sourceMapping in mapping.Sources)
            {
                Connection connection = sourceMapping.Connection;

                // An empty source list is treated as not yet loaded, so the connection's sources
                // are fetched before the mapped source is looked up by name. A source that no
                // longer exists is skipped.
                if (connection.Sources.Count == 0)
                    DataSourceCollectionProvider.GetCollection(connection);

                DataSource dataSource = connection.Sources.SingleOrDefault(s => s.Identifier == sourceMapping.SourceName);

                if (dataSource != null)
                    DataSourceMappingBuilder.Refresh(sourceMapping, model, dataSource);
            }
        }
    }
}
