/*
 * Binds an expression to a target variable. Evaluate writes the expression's current value into
 * that variable once, using the Updated and Visited flags to skip repeated work and to catch a
 * formula that is reached again while its own evaluation is still running. StringExpression is the
 * String case and adds only constructors.
 */
using System;

namespace Framework.Expressions
{
    public class Formula<TResult> : Valuable<Expression<TResult>, TResult>
    {
        public Formula(Func<IVariable<TResult>> variableDelegate, Func<Expression<TResult>> valueDelegate)
            : base(variableDelegate, valueDelegate)
        { }

        public Formula(Func<IVariable<TResult>> variableDelegate, Expression<TResult> value)
            : base(variableDelegate, value)
        { }

        public Formula(IVariable<TResult> variable, Func<Expression<TResult>> valueDelegate)
            : base(variable, valueDelegate)
        { }

        public Formula(IVariable<TResult> variable, Expression<TResult> value)
            : base(variable, value)
        { }

        public override void Evaluate()
        {
            if (!Updated)
            {
                // Visited but not Updated means this formula's evaluation was re-entered through a
                // chain of formulas that leads back to it, and the exception stops that cycle.
                if (Visited)
                {
                    throw new Exception();
                }
                Visited = true;

                // If reading Value or SetValue throws, Visited stays true and Updated stays false,
                // so later calls throw until the flags are cleared.
                Variable.SetValue(Value);
                Updated = true;
            }
        }
    }

    public class StringExpression : Formula<String>
    {
        public StringExpression(Func<IVariable<String>> variableDelegate, Func<Expression<String>> valueDelegate)
            : base(variableDelegate, valueDelegate)
        { }

        public StringExpression(Func<IVariable<String>> variableDelegate, Expression<String> value)
            : base(variableDelegate, value)
        { }

        public StringExpression(IVariable<String> variable, Func<Expression<String>> valueDelegate)
            : base(variable, valueDelegate)
        { }

        public StringExpression(IVariable<String> variable, Expression<String> value)
            : base(variable, value)
        { }
    }
}
