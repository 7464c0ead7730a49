using System;

namespace Framework.Expressions
{
    /// <summary>
    /// Applies a three-argument operator delegate to the current values of three operand sources.
    /// The result is recomputed each time Value is read.
    /// </summary>
    public class TernaryExpression<TOperand1, TOperand2, TOperand3, TResult> : Expression<TResult>
    {
        private readonly Func<TOperand1, TOperand2, TOperand3, TResult> _Operator;
        private readonly IValue<TOperand1> _Operand1;
        private readonly IValue<TOperand2> _Operand2;
        private readonly IValue<TOperand3> _Operand3;

        protected Func<TOperand1, TOperand2, TOperand3, TResult> Operator
        {
            get { return _Operator; }
        }

        protected IValue<TOperand1> Operand1
        {
            get { return _Operand1; }
        }

        protected IValue<TOperand2> Operand2
        {
            get { return _Operand2; }
        }

        protected IValue<TOperand3> Operand3
        {
            get { return _Operand3; }
        }

        public TernaryExpression(Func<TOperand1, TOperand2, TOperand3, TResult> op, IValue<TOperand1> operand1, IValue<TOperand2> operand2, IValue<TOperand3> operand3)
        {
            _Operator = op;
            _Operand1 = operand1;
            _Operand2 = operand2;
            _Operand3 = operand3;
        }

        public override TResult Value
        {
            get 
            {                
                // All three operands are read, in the order 1, 2, 3, before the operator runs.
                // Unlike ConditionalExpression, every operand is computed even if the operator
                // uses only some of them.
                var param1 = Operand1.Value;
                var param2 = Operand2.Value;
                var param3 = Operand3.Value;

                return Operator(param1, param2, param3); 
            }
        }
    }
}
