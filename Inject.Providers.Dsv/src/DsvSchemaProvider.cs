/*
 * Describes a delimited-file connection's schema from what is already held in memory. The file
 * connection's one source is named after the connection. Entities, properties and associations
 * come straight from the model objects.
 */
using System.Xml.Serialization;
using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Providers.Dsv
{
	public class DsvSchemaProvider : SchemaProvider
	{
		public override IDataSourceCollection GetSources(Connection connection)
		{
			// The list is cleared first, so repeated calls leave one source, not copies.
			var sources = connection.Sources;
			if (sources.Count > 0)
				sources.Clear();

			var source = (connection as FileConnection).Source;
			source.Identifier = connection.Name;
			source.Name = connection.Name;
			sources.Add(source);

			return sources;
		}

		public override IDataEntityCollection GetEntities(DataSource source)
		{
			// The entity was built by the columns page, so no file is read here.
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
