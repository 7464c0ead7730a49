/*
 * Caches unary operator delegates for one pair of value type and result type, building each one on
 * first read. Each property passes an expression builder to UnaryOperatorFactory and keeps what it
 * returns in a static field of this closed generic type, so later reads reuse it. If building
 * throws, the field is not set, and the next read tries again.
 */
using System;
using System.Linq.Expressions;
using Framework;

namespace Framework.Expressions
{
    public static class ArithmeticUnaryOperatorLocator<TValue, TResult>
    {
        private static Func<TValue, TResult> _Plus;
        private static Func<TValue, TResult> _Minus;
        private static Func<TValue, TResult> _Not;
        private static Func<TValue, TResult> _Increment;
        private static Func<TValue, TResult> _Decrement;
        private static Func<TValue, TResult> _PostIncrementAssign;
        private static Func<TValue, TResult> _PostDecrementAssign;

        public static Func<TValue, TResult> Plus
        {
            get
            {
                if (_Plus == null)
                {
                    _Plus = UnaryOperatorFactory.Create<TValue, TResult>(x => Expression.UnaryPlus(x));
                }
                return _Plus;
            }
        }

        public static Func<TValue, TResult> Minus
        {
            get
            {
                if (_Minus == null)
                {
                    _Minus = UnaryOperatorFactory.Create<TValue, TResult>(x => Expression.Negate(x));
                }
                return _Minus;
            }
        }

        public static Func<TValue, TResult> Not
        {
            get
            {
                if (_Not == null)
                {
                    // Expression.Not is a bitwise complement for integral types and a logical
                    // negation for Boolean.
                    _Not = UnaryOperatorFactory.Create<TValue, TResult>(x => Expression.Not(x));
                }
                return _Not;
            }
        }

        public static Func<TValue, TResult> Increment
        {
            get
            {
                if (_Increment == null)
                {
                    // Yields the operand plus one; Decrement likewise yields the operand minus
                    // one.
                    _Increment = UnaryOperatorFactory.Create<TValue, TResult>(x => Expression.Increment(x));
                }
                return _Increment;
            }
        }

        public static Func<TValue, TResult> Decrement
        {
            get
            {
                if (_Decrement == null)
                {
                    _Decrement = UnaryOperatorFactory.Create<TValue, TResult>(x => Expression.Decrement(x));
                }
                return _Decrement;
            }
        }

        public static Func<TValue, TResult> PostIncrementAssign
        {
            get
            {
                if (_PostIncrementAssign == null)
                {
                    // A post-increment yields the operand's value from before the increment, e.g.
                    // 5 gives 5.
                    _PostIncrementAssign = UnaryOperatorFactory.Create<TValue, TResult>(x => Expression.PostIncrementAssign(x));
                }
                return _PostIncrementAssign;
            }
        }

        public static Func<TValue, TResult> PostDecrementAssign
        {
            get
            {
                if (_PostDecrementAssign == null)
                {
                    _PostDecrementAssign = UnaryOperatorFactory.Create<TValue, TResult>(x => Expression.PostDecrementAssign(x));
                }
                return _PostDecrementAssign;
            }
        }
    }
}
