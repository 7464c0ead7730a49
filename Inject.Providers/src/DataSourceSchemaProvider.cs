/*
 * Loads a data source's schema through a schema provider. It asks for entities only when the
 * source has none, and for each entity's properties and associations only when those are empty.
 * Nothing is done without a provider.
 */
using Inject.Models.Runtime;

namespace Inject.Providers
{
   public sealed class DataSourceSchemaProvider
   {
      public static void GetSchema(DataSource source)
      {
         GetSchema(SchemaProviderFactory.Create(source.Connection.Provider), source);
      }

      public static void GetSchema(ISchemaProvider provider, DataSource source)
      {
         if (provider != null)
         {
            IDataEntityCollection entities = source.Entities.Count == 0 ?
               provider.GetEntities(source) : source.Entities;

            foreach (DataEntity entity in entities)
            {
               if (entity.Properties.Count == 0) provider.GetProperties(entity);
               if (entity.Associations.Count == 0) provider.GetAssociations(entity);
            }
         }
      }
   }
}
