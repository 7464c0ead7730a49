/*
 * Adds every non-null value passed to Next into _Result, which starts at default(TResult), and
 * leaves the base class to write the total.
 */
#region

using System;
using Framework.Application.Data;
using Framework.Expressions;

#endregion

namespace Inject.Runtime
{
    public class SumOperation<TResult> : AggregateOperation2<TResult>
    {
		#region Fields

		private readonly Func<TResult, TResult, TResult> _Addition;

        #endregion

		#region Constructors

		public SumOperation(Guid fromUid, Guid toUid)
			: base (fromUid, toUid)
		{
			_Addition = ArithmeticBinaryOperatorLocator<TResult, TResult, TResult>.Addition;
        }

		#endregion
        
        #region Methods
        
        public override void Next(IItem item)
        {
		    var nxt = item[FromUid];

            if (nxt != null)
            {
                // Each value is converted to TResult first, so inputs 1.5, null and 2 summed as
                // double give 3.5. A value that cannot be converted makes Convert.ChangeType
                // throw.
                _Result = _Addition(_Result, (TResult) Convert.ChangeType(nxt, typeof (TResult)));
            }
        }

        #endregion
    }
}
