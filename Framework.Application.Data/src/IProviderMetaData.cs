/*
 * Declares the id, name and invariant metadata that describe a provider.
 */
namespace Framework.Application.Data
{
    public interface IProviderMetaData
    {
        string Id { get; }
        string Name { get; }
        string Invariant { get; }
    }
}
