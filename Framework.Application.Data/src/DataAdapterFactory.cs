/*
 * Resolves the entity's provider through its data source and connection, then has that provider's
 * entity service build the adapter.
 */
using System;

namespace Framework.Application.Data
{
    public sealed class DataAdapterFactory
    {
        #region Methods

        public static IDataAdapter Create(IDataContext<Guid> context, IDataEntity entity)
        {
            return ProviderServiceFactoryFactory.Create(entity.GetDataSource().GetConnection().GetProvider()).Create<IDataEntityService>().CreateAdapter(context, entity);   
        }

        #endregion
    }
}
