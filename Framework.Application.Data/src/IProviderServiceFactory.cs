/*
 * Checks provider availability and creates provider services by requested type.
 */
namespace Framework.Application.Data
{
    public interface IProviderServiceFactory
    {
        bool IsAvailable(IProvider provider);

        T Create<T>() where T : IProviderService;
    }
}
