// Stand-in for Prism's logging contract (Microsoft.Practices.Prism.Logging), written from this project's callers.
namespace Microsoft.Practices.Prism.Logging
{
    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }

    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn
    }

    public enum Priority
    {
        None,
        High,
        Medium,
        Low
    }
}
