/*
 * Declares an application contract that exposes only a read-only URI.
 */
namespace Framework.Application.Data
{
    public interface IApplication
    {
        string Uri { get; }
    }
}
