/*
 * Gets a connection's data sources from its provider's schema provider, or a new
 * DataSourceCollection when none is created.
 */
using Inject.Models.Runtime;

namespace Inject.Providers
{
   public sealed class DataSourceCollectionProvider
   {
      public static IDataSourceCollection GetCollection(Connection service)
      {
         ISchemaProvider provider = SchemaProviderFactory.Create(service.Provider);
         return provider != null ? provider.GetSources(service) : new DataSourceCollection(service);
      }
   }
}
