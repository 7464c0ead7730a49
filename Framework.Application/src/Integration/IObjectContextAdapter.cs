/*
 * Creates entity objects and IObjectSet<T> sets for reference types T.
 */
using System.Data.Objects;

namespace Framework.Integration
{
    public interface IObjectContextAdapter
    {
        T CreateObject<T>() where T : class;
        IObjectSet<T> CreateObjectSet<T>() where T : class;
    }
}
