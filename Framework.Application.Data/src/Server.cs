/*
 * A plain, settable description of a server endpoint, with every field, including the port, stored
 * as a string.
 */
namespace Framework.Application.Data
{
    public class Server : IServer
    {
        public string Name { get; set; }
        public string Instance { get; set; }
        public string Service { get; set; }
        public string Version { get; set; }
        public string Protocol { get; set; }
        public string Port { get; set; }
    }
}
