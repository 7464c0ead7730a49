/*
 * Chooses between two operand sources by a Boolean condition, like the ?: operator. The condition
 * is read again on each access to Value.
 */
using System;

namespace Framework.Expressions
{
    public class ConditionalExpression<TResult> : Expression<TResult>
    {
        private readonly IValue<Boolean> _Condition;
        private readonly IValue<TResult> _IfOperand;
        private readonly IValue<TResult> _ElseOperand;

        protected IValue<Boolean> Condition
        {
            get { return _Condition; }
        }

        protected IValue<TResult> IfOperand
        {
            get { return _IfOperand; }
        }

        protected IValue<TResult> ElseOperand
        {
            get { return _ElseOperand; }
        }

        public ConditionalExpression(IValue<Boolean> condition, IValue<TResult> first, IValue<TResult> second)
        {
            _Condition = condition;
            _IfOperand = first;
            _ElseOperand = second;
        }

        public override TResult Value
        {
            get
            {                
                // Only the chosen branch is read, so a true condition leaves ElseOperand
                // uncomputed, and a false one leaves IfOperand uncomputed.
                return Condition.Value ? IfOperand.Value : ElseOperand.Value;
            }
        }
    }    
}
