/*
 * Gets a data source's entities from its connection's schema provider, or a new
 * DataEntityCollection when none is created.
 */
using Inject.Models.Runtime;

namespace Inject.Providers
{
   public sealed class DataEntityCollectionProvider
   {
      public static IDataEntityCollection GetCollection(DataSource source)
      {
         ISchemaProvider provider = SchemaProviderFactory.Create(source.Connection.Provider);
         return provider != null ? provider.GetEntities(source) : new DataEntityCollection(source);
      }
   }
}
