/*
 * Compares the property identified by a Guid against a value using an operator, where a bound
 * variable's value takes precedence over the stored one.
 */
using System;

namespace Inject.Models.Modeler
{
    public class ConditionExpression : Condition
    {
        private object _Value;

        public OperatorType Operator { get; set; }

        public Guid Property { get; set; }

        public object Value
        {
            get
            {
                // If the variable yields null, the stored value is returned instead.
                return (Variable != null ? Variable.GetValue() ?? _Value : _Value);
            }
            set
            {
                _Value = value;
            }
        }

        public bool Null { get; set; }

        public ConditionVariable Variable { get; set; }

        protected ConditionExpression(ConditionExpression original)
            : base(original)
        {
            Variable = original.Variable;
            Operator = original.Operator;
            Property = original.Property;
            // This reads through the getter, so the clone stores the variable's current value,
            // when it has one, as its own fallback.
            Value = original.Value;
            Null = original.Null;
        }

        public ConditionExpression()
        {
        }

        public override Condition Clone()
        {
            return new ConditionExpression(this);
        }
    }
}
