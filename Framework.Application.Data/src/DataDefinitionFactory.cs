/*
 * Builds a data definition by finding the provider behind a data source's connection, or behind an
 * entity's data source, and passing the work to that provider's source or entity service.
 */
namespace Framework.Application.Data
{
    public sealed class DataDefinitionFactory
    {
        public static IDataDefinition Create(IDataSource source)
        {
            return ProviderServiceFactoryFactory.Create(source.GetConnection().GetProvider())
                .Create<IDataSourceService>().CreateDataDefinition(source);
        }

        public static IDataDefinition Create(IDataEntity entity)
        {
            return ProviderServiceFactoryFactory.Create(entity.GetDataSource().GetConnection()
                .GetProvider()).Create<IDataEntityService>().CreateDataDefinition(entity);
        }
    }
}
