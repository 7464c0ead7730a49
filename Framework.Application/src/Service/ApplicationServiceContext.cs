namespace Framework.Service
{
    /// <summary>
    /// Passed to an IApplicationService when it starts.
    /// </summary>
    public class ApplicationServiceContext
    {
    }
}
