/*
 * Binary expression with a Boolean result. Its Value reads the left operand, then the right, and
 * then applies the operator.
 */
using System;
using System.Linq.Expressions;

namespace Framework.Expressions
{
    public class BooleanBinaryExpression<TLeft, TRight> : BinaryExpression<TLeft, TRight, Boolean>
    {
        public BooleanBinaryExpression(Func<TLeft, TRight, Boolean> op, IValue<TLeft> left, IValue<TRight> right)
            : base(op, left, right)
        {
        }

        public override Boolean Value
        {
            get
            {
                var left = LeftOperand.Value;
                var right = RightOperand.Value;

                return Operator(left, right);
            }
        }
    }
}
