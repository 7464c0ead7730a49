namespace Framework.Application.Data
{
    /// <summary>
    /// Marks a service that a provider's IProviderServiceFactory creates.
    /// </summary>
    public interface IProviderService
    {
    }
}
