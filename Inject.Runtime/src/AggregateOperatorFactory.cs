/*
 * Builds an aggregate operation for a modeler Aggregate. It picks an open generic operation type
 * from the aggregate's operator and closes it over the CLR type of the aggregate's target.
 */
#region

using System;
using Inject.Models.Modeler;

#endregion

namespace Inject.Runtime
{
    public class AggregateOperatorFactory
    {
		#region Methods

		public static IAggregateOperation Create(Aggregate aggregate)
        {
            Type type;
            // Each case picks an unbound generic type, and the type argument is filled in later
            // from aggregate.To, so one switch serves every data type. Operators not listed throw
            // InvalidOperationException.
            switch (aggregate.Operator)
            {
                case AggregateOperator.Average:
                    type = typeof(AverageOperation<>);
                    break;
                case AggregateOperator.Count:
                    type = typeof(CountOperation<>);
                    break;
                case AggregateOperator.Distinct:
                    type = typeof(DistinctOperation<>);
                    break;
                case AggregateOperator.Maximum:
                    type = typeof(MaximumOperation<>);
                    break;
                case AggregateOperator.Minimum:
                    type = typeof(MinimumOperation<>);
                    break;
                case AggregateOperator.Sum:
                    type = typeof(SumOperation<>);
                    break;
                default:
                    throw new InvalidOperationException();
            }

            return Create(type, aggregate);
        }

        private static IAggregateOperation Create(Type type, Aggregate aggregate)
        {
            // For example, a Sum whose To converts to int yields SumOperation<int>.
            var g = type.MakeGenericType(DataTypeConverter.Convert(aggregate.To));

            // The argument array must match the (Guid fromUid, Guid toUid) constructor of each
            // operation, in that order; Activator.CreateInstance throws if no matching constructor
            // exists.
            return Activator.CreateInstance(g, new object[] { aggregate.FromUid, aggregate.ToUid }) as IAggregateOperation;
        }

		#endregion
    }
}
