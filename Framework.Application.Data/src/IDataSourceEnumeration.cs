/*
 * Pairs one connection with a list of data sources.
 */
namespace Framework.Application.Data
{
    using System.Collections.Generic;

    public interface IDataSourceEnumeration
    {
        IConnection Connection { get; }
        IList<IDataSource> Sources { get; }
    }
}
