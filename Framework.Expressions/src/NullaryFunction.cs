/*
 * Calls a parameterless public instance method on the operand, e.g. "Trim" on a String; the method
 * must return the operand's own type. NullaryStringFunction passes String as the type.
 */
using System;

namespace Framework.Expressions
{
    public abstract class NullaryFunction<TResult> : Function<TResult, TResult>
    {
        public NullaryFunction(Type type, String functionName, IValue<TResult> operand)
            : base(type, functionName, operand)
        {
        }

        protected override Func<TResult, TResult> Build(Type type, String functionName)
        {
            // The type argument is not used; the method is looked up on TResult.
            return NullaryMethodCallFactory.Create<TResult>(functionName);
        }
    }

    public class NullaryStringFunction<TResult> : NullaryFunction<TResult>
    {
        public NullaryStringFunction(String functionName, IValue<TResult> instance)
            : base(typeof(String), functionName, instance)
        {
        }
    }
}
