/*
 * Calls a public static one-argument method of a given type on the operand, through a delegate
 * compiled at construction. UnaryMathFunction looks the name up on Math, e.g. "Sqrt" for a Double.
 * UnaryStringFunction looks it up on String, e.g. "IsNullOrEmpty", which gives a Boolean.
 */
using System;
using System.Linq.Expressions;

namespace Framework.Expressions
{
    public abstract class UnaryFunction<TOperand, TResult>
        : Function<TOperand, TResult>
    {
        public UnaryFunction(Type type, String functionName, IValue<TOperand> operand)
            : base(type, functionName, operand)
        {
        }

        protected override Func<TOperand, TResult> Build(Type type, String functionName)
        {
            return UnaryMethodCallFactory.Create<TOperand, TResult>(type, functionName);
        }
    }

    public class UnaryStringFunction<TOperand, TResult> : UnaryFunction<TOperand, TResult>
    {
        public UnaryStringFunction(String functionName, IValue<TOperand> operand)
            : base(typeof(String), functionName, operand)
        {
        }
    }
    
    public class UnaryMathFunction<TOperand, TResult> : UnaryFunction<TOperand, TResult>
    {
        public UnaryMathFunction(String functionName, IValue<TOperand> operand)
            : base(typeof(Math), functionName, operand)
        {
        }
    }
}
