/*
 * Answers multi-table and availability questions for a data source by asking services built for
 * its connection's provider; a null source or a connection without a provider gives false.
 */
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    public static class DataSourceExtensions
    {
        public static bool MultiTable(this IDataSource source)
        {
            // GetConnection must return a connection here, and a new service factory is created on
            // every call.
            return source != null && 
                   source.GetConnection().GetProvider() != null &&
                   ProviderServiceFactoryFactory.Create(source.GetConnection().GetProvider()).Create<IConnectionService>().MultiTable;
        }
        
        public static bool IsAvailable(this IDataSource source)
        {
            return source != null &&
                   source.GetConnection().GetProvider() != null &&
                   ProviderServiceFactoryFactory.Create(source.GetConnection().GetProvider()).Create<IDataSourceService>().IsAvailable(source);
        }
    }
}
