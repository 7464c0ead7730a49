/*
 * Declares a check of whether a given provider is available.
 */
namespace Framework.Application.Data
{
    public interface IProviderAvailable
    {
        bool IsAvailable(IProvider provider);
    }
}
