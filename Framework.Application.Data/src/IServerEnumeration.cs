/*
 * Pairs one provider with a list of servers for that provider.
 */
namespace Framework.Application.Data
{
    using System.Collections.Generic;

    public interface IServerEnumeration
    {
        IProvider Provider { get; }
        IList<IServer> Servers { get; }
    }
}
