/*
 * Schema provider for a single Excel file. GetSources replaces the connection's sources with the
 * FileConnection's own source, named after the file path. Entities, properties and associations
 * are returned straight from the stored model, and the file is not read.
 */
using System.Diagnostics.CodeAnalysis;

using Inject.Models.Runtime;

namespace Inject.Providers.Excel
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
	public class ExcelSchemaProvider : SchemaProvider
	{
		public override IDataSourceCollection GetSources(Connection connection)
		{
			DataSourceCollection dataSources = connection.Sources;

			// Clearing first leaves exactly one source after the Add below, however often this
			// runs.
			if (dataSources.Count > 0)
				dataSources.Clear();

			// The cast assumes a FileConnection. Identifier and name both take the host name,
			// which holds the file path.
			DataSource source = (connection as FileConnection).Source;
			source.Identifier = connection.HostName;
			source.Name = connection.HostName;
			dataSources.Add(source);

			return dataSources;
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
