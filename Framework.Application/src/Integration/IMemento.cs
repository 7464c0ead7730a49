/*
 * Restores a saved state onto a given entity of type T.
 */
using System.Linq.Expressions;

namespace Framework.Integration
{
    public interface IMemento<T> where T : class
    {
        void Restore(T entity);
    }
}
