using System;
using System.Linq.Expressions;

namespace Framework.Expressions
{
    /// <summary>
    /// Base for nodes that apply a one-argument delegate to an operand's current value. The
    /// delegate is built once per instance from a type and a member name.
    /// </summary>
    public abstract class Function<TOperand, TResult>
        : Expression<TResult>
    {
        private readonly Func<TOperand, TResult> _Func;
        private readonly IValue<TOperand> _Operand;

        protected abstract Func<TOperand, TResult> Build(Type type, String functionName);

        protected Func<TOperand, TResult> Func
        {
            get { return _Func; }
        }

        protected IValue<TOperand> Operand
        {
            get { return _Operand; }
        }

        public override TResult Value
        {
            get { return Func(Operand.Value); }
        }

        protected Function(Type type, String functionName, IValue<TOperand> operand)
        {
            // Build runs before any derived constructor body, so overrides may use only their
            // arguments and not fields of the derived instance.
            _Func = Build(type, functionName);
            _Operand = operand;
        }
    }
}
