/*
 * Reads a connection's schema level by level: sources, entities, properties and associations. It
 * also gives a data property's default value and is a loggable provider service.
 */
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Inject.Models.Runtime;

namespace Inject.Providers
{
   public interface ISchemaProvider : IProviderService, ILoggable
   {
      object GetDefaultValue(DataProperty property);

      IDataSourceCollection GetSources(Connection service);
      IDataEntityCollection GetEntities(DataSource source);
      IDataPropertyCollection GetProperties(DataEntity entity);
      IDataAssociationCollection GetAssociations(DataEntity entity);
   }
}
