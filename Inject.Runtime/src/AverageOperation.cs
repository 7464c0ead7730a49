/*
 * Computes a running average: Next adds each non-null value to a sum and counts it, and Result
 * divides the sum by the count.
 */
#region

using System;
using Framework.Application.Data;
using Framework.Expressions;

#endregion

namespace Inject.Runtime
{
    public class AverageOperation<TResult> : AggregateOperation2<TResult>
    {
		#region Fields

		private readonly Func<TResult, TResult, TResult> _Addition;
		
		private int _Count;
		
		#endregion

		#region Constructors

		public AverageOperation(Guid fromUid, Guid toUid)
			: base (fromUid, toUid)
		{
			_Addition = ArithmeticBinaryOperatorLocator<TResult, TResult, TResult>.Addition;
        }

		#endregion

        #region Methods

        public override void Next(IItem item)
        {
		    var n = item[FromUid];

            if (n != null)
            {
                // Only non-null values are counted, so for inputs 2, null and 4 the sum is 6, the
                // count is 2 and the result is 3.
                _Count++;
                _Result = _Addition(_Result, (TResult) Convert.ChangeType(n, typeof (TResult)));
            }
        }

		public override void Result(IItem item)
        {
            // The count is converted to TResult so that both operands of the generic division
            // share one type.
            item[ToUid] = ArithmeticBinaryOperatorLocator<TResult, TResult, TResult>.Division(_Result, (TResult)Convert.ChangeType(_Count, typeof(TResult)));
        }

        #endregion
    }
}
