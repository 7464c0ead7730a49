using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    /// <summary>
    /// Picks the provider's data access for an entity by way of the provider behind its connection.
    /// </summary>
    public sealed class DataAccessFactory
    {
        public static IDataAccess Create(IDataEntity entity)
        {
            return ProviderServiceFactoryFactory.Create(entity.GetDataSource().GetConnection().GetProvider())
                .Create<IDataEntityService>().CreateAccess(entity);
        }

        /// <summary>
        /// Probes an entity built only from the connection; providers without data access give
        /// none.
        /// </summary>
        public static bool CanCreate(Connection connection)
        {
            return Create(new DataEntity { Source = new DataSource { Connection = connection } }) != null;
        }
    }
}
