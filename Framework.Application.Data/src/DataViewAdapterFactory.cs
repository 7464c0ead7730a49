/*
 * Resolves the entity's provider through its data source and connection, and has that provider's
 * entity service build the view adapter.
 */
namespace Framework.Application.Data
{
    public sealed class DataViewAdapterFactory
    {
        #region Methods

        public static IDataViewAdapter Create(IDataEntity entity)
        {
            return ProviderServiceFactoryFactory.Create(entity.GetDataSource().GetConnection().GetProvider()).Create<IDataEntityService>().CreateDataView(entity);
        }

        #endregion
    }
}
