using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    /// <summary>
    /// Picks the provider's data manipulation for a source by way of the provider behind its
    /// connection.
    /// </summary>
    public sealed class DataManipulationFactory
    {
        public static IDataManipulation Create(DataSource source)
        {
            return ProviderServiceFactoryFactory.Create(source.GetConnection().GetProvider())
                .Create<IDataSourceService>().CreateDataManipulation(source);
        }
    }
}
