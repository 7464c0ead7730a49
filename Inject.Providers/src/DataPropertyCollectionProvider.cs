/*
 * Gets an entity's properties from the schema provider of its source's connection, or a new
 * DataPropertyCollection when none is created.
 */
using Inject.Models.Runtime;

namespace Inject.Providers
{
   public sealed class DataPropertyCollectionProvider
   {
      public static IDataPropertyCollection GetCollection(DataEntity entity)
      {
         ISchemaProvider provider = SchemaProviderFactory.Create(entity.Source.Connection.Provider);
         return provider != null ? provider.GetProperties(entity) : new DataPropertyCollection(entity);
      }
   }
}
