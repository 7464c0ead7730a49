/*
 * Gets the ISchemaProvider service from a provider's service factory, reached directly or through
 * a connection or data source. Those overloads return null when the connection's provider, the
 * source or its connection is null.
 */
using Inject.Models.Runtime;

namespace Inject.Providers
{
   public sealed class SchemaProviderFactory
   {
      public static ISchemaProvider Create(Provider provider)
      {
         return provider.ServiceFactory.Create<ISchemaProvider>();
      }

      public static ISchemaProvider Create(Connection connection)
      {
         return connection.Provider != null ? Create(connection.Provider) : null;
      }

      public static ISchemaProvider Create(DataSource dataSource)
      {
         return dataSource != null && dataSource.Connection != null ? Create(dataSource.Connection) : null;
      }
   }
}
