/*
 * Tests whether an entity of type T meets a condition.
 */
using System.Linq.Expressions;

namespace Framework.Integration
{
    public interface ISpecification<T> where T : class
    {
        bool IsSatisfiedBy(T entity);
    }
}
