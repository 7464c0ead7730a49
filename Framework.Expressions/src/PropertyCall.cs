/*
 * Reads a named public property of the operand, e.g. "Length" on a String, through a delegate
 * compiled once when the node is built.
 */
using System;

namespace Framework.Expressions
{
    public class PropertyCall<TType, TResult>
        : Function<TType, TResult>
    {
        public PropertyCall(String functionName, IValue<TType> operand)
            : base(typeof(TType), functionName, operand)
        {
        }

        protected override Func<TType, TResult> Build(Type type, String functionName)
        {
            return PropertyCallFactory.Create<TType, TResult>(functionName);
        }
    }
}
