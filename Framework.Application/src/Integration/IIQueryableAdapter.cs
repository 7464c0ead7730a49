/*
 * Exposes a LINQ query source for any reference type T.
 */
using System.Linq;
using System.Linq.Expressions;

namespace Framework.Integration
{
    public interface IIQueryableAdapter
    {
        IQueryable<T> AsQueryable<T>() where T : class;
    }
}
