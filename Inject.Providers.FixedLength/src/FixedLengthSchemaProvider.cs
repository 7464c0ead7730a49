/*
 * Serves the schema of a fixed-length file straight from the connection's in-memory model. That
 * model holds a single source, named after the host, with its entities, properties and
 * associations.
 */
using Inject.Models.Runtime;

namespace Inject.Providers.FixedLength
{
    public class FixedLengthSchemaProvider : SchemaProvider
    {
        public override IDataSourceCollection GetSources(Connection connection)
        {
            // The collection is cleared and refilled with the connection's one Source, so repeated
            // calls do not add duplicates. The cast assumes a FileConnection.
            var sources = connection.Sources;
            if (sources.Count > 0)
            {
                sources.Clear();
            }

            var source = (connection as FileConnection).Source;
            source.Identifier = connection.HostName;
            source.Name = connection.HostName;
            sources.Add(source);

            return sources;
        }

        public override IDataEntityCollection GetEntities(DataSource source)
        {
            return source.Entities;
        }

        public override IDataPropertyCollection GetProperties(DataEntity entity)
        {
            return entity.Properties;
        }

        public override IDataAssociationCollection GetAssociations(DataEntity entity)
        {
            return entity.Associations;
        }
    }
}
