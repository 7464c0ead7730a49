/*
 * Gets an entity's associations from the schema provider of its source's connection, or a new
 * DataAssociationCollection for the entity when none is created.
 */
using Inject.Models.Runtime;

namespace Inject.Providers
{
   public sealed class DataAssociationCollectionProvider
   {
      public static IDataAssociationCollection GetCollection(DataEntity entity)
      {
         ISchemaProvider provider = SchemaProviderFactory.Create(entity.Source.Connection.Provider);
         return provider != null ? provider.GetAssociations(entity) : new DataAssociationCollection(entity);
      }
   }
}
