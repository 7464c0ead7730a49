/*
 * Abstract base for expression nodes, each of which computes its own Value.
 */
using System.Linq.Expressions;

namespace Framework.Expressions
{
    public abstract class Expression<T> : IValue<T>
    {
        protected Expression() { }

        public abstract T Value { get; }
    }
}
