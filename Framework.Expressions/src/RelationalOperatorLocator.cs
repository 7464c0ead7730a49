using System;
using System.Linq.Expressions;

namespace Framework.Expressions
{
    /// <summary>
    /// One compiled comparison delegate per operator for each closed generic type, compiled on
    /// first read.
    /// </summary>
    public static class RelationalOperatorLocator<TLeft, TRight>
    {
        private static Func<TLeft, TRight, Boolean> _LessThan;
        private static Func<TLeft, TRight, Boolean> _LessThanOrEqual;
        private static Func<TLeft, TRight, Boolean> _GreaterThan;
        private static Func<TLeft, TRight, Boolean> _GreaterThanOrEqual;
        private static Func<TLeft, TRight, Boolean> _Equal;
        private static Func<TLeft, TRight, Boolean> _NotEqual;

        public static Func<TLeft, TRight, Boolean> LessThan
        {
            get { return _LessThan ?? (_LessThan = BinaryOperatorFactory.Create<TLeft, TRight, Boolean>((x, y) => Expression.LessThan(x, y))); }
        }

        public static Func<TLeft, TRight, Boolean> LessThanOrEqual
        {
            get { return _LessThanOrEqual ?? (_LessThanOrEqual = BinaryOperatorFactory.Create<TLeft, TRight, Boolean>((x, y) => Expression.LessThanOrEqual(x, y))); }
        }

        public static Func<TLeft, TRight, Boolean> GreaterThan
        {
            get { return _GreaterThan ?? (_GreaterThan = BinaryOperatorFactory.Create<TLeft, TRight, Boolean>((x, y) => Expression.GreaterThan(x, y))); }
        }

        public static Func<TLeft, TRight, Boolean> GreaterThanOrEqual
        {
            get { return _GreaterThanOrEqual ?? (_GreaterThanOrEqual = BinaryOperatorFactory.Create<TLeft, TRight, Boolean>((x, y) => Expression.GreaterThanOrEqual(x, y))); }
        }

        public static Func<TLeft, TRight, Boolean> Equal
        {
            get { return _Equal ?? (_Equal = BinaryOperatorFactory.Create<TLeft, TRight, Boolean>((x, y) => Expression.Equal(x, y))); }
        }

        public static Func<TLeft, TRight, Boolean> NotEqual
        {
            get { return _NotEqual ?? (_NotEqual = BinaryOperatorFactory.Create<TLeft, TRight, Boolean>((x, y) => Expression.NotEqual(x, y))); }
        }
    }
}
