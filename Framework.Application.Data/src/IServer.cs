/*
 * Describes a server by name, instance, service, version, protocol and port, all as settable
 * strings.
 */
namespace Framework.Application.Data
{
    public interface IServer
    {
        string Name { get; set; }
        string Instance { get; set; }
        string Service { get; set; }
        string Version { get; set; }
        string Protocol { get; set; }
        string Port { get; set; }
    }
}
