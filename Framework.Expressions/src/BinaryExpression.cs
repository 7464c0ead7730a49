/*
 * Applies a two-argument operator delegate to the current values of two operand sources. The
 * result is recomputed on every read of Value, and the left operand is read before the right.
 */
using System;

namespace Framework.Expressions
{
    public class BinaryExpression<TLeft, TRight, TResult> : Expression<TResult>
    {
        private readonly Func<TLeft, TRight, TResult> _Operator;
        private readonly IValue<TLeft> _LeftOperand;
        private readonly IValue<TRight> _RightOperand;

        protected Func<TLeft, TRight, TResult> Operator
        {
            get { return _Operator; }
        }

        protected IValue<TLeft> LeftOperand
        {
            get { return _LeftOperand; }
        }

        protected IValue<TRight> RightOperand
        {
            get { return _RightOperand; }
        }

        public BinaryExpression(Func<TLeft, TRight, TResult> op, IValue<TLeft> left, IValue<TRight> right)
        {
            _Operator = op;
            _LeftOperand = left;
            _RightOperand = right;
        }

        public override TResult Value
        {
            // Nothing is cached, so a change in either operand shows on the next read.
            get { return Operator(LeftOperand.Value, RightOperand.Value); }
        }
    }
}
