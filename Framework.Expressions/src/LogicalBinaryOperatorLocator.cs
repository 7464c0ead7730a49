using System;
using System.Linq.Expressions;

namespace Framework.Expressions
{
    /// <summary>
    /// Compiled short-circuit and/or delegates for each closed generic type, compiled on first
    /// read.
    /// </summary>
    public static class LogicalBinaryOperatorLocator<TLeft, TRight>
    {
        private static Func<TLeft, TRight, Boolean> _And;
        private static Func<TLeft, TRight, Boolean> _Or;

        public static Func<TLeft, TRight, Boolean> And
        {
            get { return _And ?? (_And = BinaryOperatorFactory.Create<TLeft, TRight, Boolean>((x, y) => Expression.AndAlso(x, y))); }
        }

        public static Func<TLeft, TRight, Boolean> Or
        {
            get { return _Or ?? (_Or = BinaryOperatorFactory.Create<TLeft, TRight, Boolean>((x, y) => Expression.OrElse(x, y))); }
        }
    }
}
