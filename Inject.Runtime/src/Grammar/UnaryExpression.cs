using System;
using Framework.Expressions;

namespace Inject.Runtime.Grammar
{
    /// <summary>
    /// Applies an operator or function to the value of one operand.
    /// </summary>
    public class UnaryExpression<TValue, TResult> : Expression<TResult>
    {
        private readonly Func<TValue, TResult> _Operator;
        private readonly IValue<TValue> _Operand;

        public UnaryExpression(Func<TValue, TResult> op, IValue<TValue> operand)
        {
            _Operator = op;
            _Operand = operand;
        }

        public override TResult Value
        {
            get { return _Operator(_Operand.Value); }
        }
    }
}
