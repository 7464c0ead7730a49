/*
 * Builds and caches compiled arithmetic operator delegates for one combination of left, right and
 * result types, so that callers can apply *, /, %, +, -, shifts and power to generic values. Each
 * property builds its delegate through a factory on first read and keeps it in a static field.
 * Static fields exist once per closed generic type, so ArithmeticBinaryOperatorLocator<Int32,
 * Int32, Int32> and <Double, Double, Double> each hold their own set. If building throws because
 * the types have no such operator, the field stays null and the next read tries again.
 */
using System;
using System.Linq.Expressions;

namespace Framework.Expressions
{
    public static class ArithmeticBinaryOperatorLocator<TLeft, TRight, TResult>
    {
        /// <summary>
        /// One cache slot per operator, null until its property is first read.
        /// </summary>
        private static Func<TLeft, TRight, TResult> _Multiply;
        private static Func<TLeft, TRight, TResult> _Division;
        private static Func<TLeft, TRight, TResult> _Modulo;
        private static Func<TLeft, TRight, TResult> _Addition;
        private static Func<TLeft, TRight, TResult> _Subtraction;
        private static Func<TLeft, TRight, TResult> _LeftShift;
        private static Func<TLeft, TRight, TResult> _RightShift;
        private static Func<TLeft, TRight, TResult> _Power;

        public static Func<TLeft, TRight, TResult> Multiply
        {
            get
            {
                if (_Multiply == null)
                {
                    // Compiles (a, b) => a * b for these exact types with no operand conversion
                    // added, so the operand types must form an operator the expression library
                    // accepts.
                    _Multiply = BinaryOperatorFactory.Create<TLeft, TRight, TResult>((x, y) => Expression.Multiply(x, y));
                }
                return _Multiply;
            }
        }

        public static Func<TLeft, TRight, TResult> Division
        {
            get
            {
                if (_Division == null)
                {
                    _Division = BinaryOperatorFactory.Create<TLeft, TRight, TResult>((x, y) => Expression.Divide(x, y));
                }
                return _Division;
            }
        }

        public static Func<TLeft, TRight, TResult> Modulo
        {
            get
            {
                if (_Modulo == null)
                {
                    _Modulo = BinaryOperatorFactory.Create<TLeft, TRight, TResult>((x, y) => Expression.Modulo(x, y));
                }
                return _Modulo;
            }
        }

        public static Func<TLeft, TRight, TResult> Addition
        {
            get
            {
                if (_Addition == null)
                {
                    _Addition = BinaryOperatorFactory.Create<TLeft, TRight, TResult>((x, y) => Expression.Add(x, y));
                }
                return _Addition;
            }
        }

        public static Func<TLeft, TRight, TResult> Subtraction
        {
            get
            {
                if (_Subtraction == null)
                {
                    _Subtraction = BinaryOperatorFactory.Create<TLeft, TRight, TResult>((x, y) => Expression.Subtract(x, y));
                }
                return _Subtraction;
            }
        }

        public static Func<TLeft, TRight, TResult> LeftShift
        {
            get
            {
                if (_LeftShift == null)
                {
                    _LeftShift = BinaryOperatorFactory.Create<TLeft, TRight, TResult>((x, y) => Expression.LeftShift(x, y));
                }
                return _LeftShift;
            }
        }

        public static Func<TLeft, TRight, TResult> RightShift
        {
            get
            {
                if (_RightShift == null)
                {
                    _RightShift = BinaryOperatorFactory.Create<TLeft, TRight, TResult>((x, y) => Expression.RightShift(x, y));
                }
                return _RightShift;
            }
        }

        public static Func<TLeft, TRight, TResult> Power
        {
            get
            {
                if (_Power == null)
                {
                    // Power goes through PowerOperatorFactory instead, which converts both
                    // operands to Double and converts the result back to TResult.
                    _Power = PowerOperatorFactory.Create<TLeft, TRight, TResult>((x, y) => Expression.Power(x, y));
                }
                return _Power;
            }
        }
    }
}
