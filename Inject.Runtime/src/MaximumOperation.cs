/*
 * Tracks the largest non-null value passed to Next, using the default comparer of TResult, and
 * leaves the base class to write it.
 */
#region

using System;
using System.Collections.Generic;
using Framework.Application.Data;

#endregion

namespace Inject.Runtime
{
    public class MaximumOperation<TResult> : AggregateOperation2<TResult>
    {
		#region Fields

		private readonly Comparer<TResult> _Comparer;

		private bool _First;

		#endregion

		#region Constructors

        public MaximumOperation(Guid fromUid, Guid toUid)
			: base(fromUid, toUid)
		{
			_Comparer = Comparer<TResult>.Default;
			_First = true;
		}

		#endregion

		#region Methods

		// The maximum of two values
		TResult Max(TResult x, TResult y)
		{
			// On a tie Compare returns 0, so y, the incoming value, is kept.
			return _Comparer.Compare(x, y) > 0 ? x : y;
		}

		#endregion

        #region Methods

        public override void Next(IItem item)
        {
		    var n = item[FromUid];

            if (n != null)
            {
                var t = (TResult)Convert.ChangeType(n, typeof(TResult));
                // The first non-null value seeds the result instead of default(TResult), so inputs
                // -5 and -2 give -2 rather than 0. If no non-null value arrives, the result stays
                // default(TResult).
                if (_First)
                {
                    _First = false;
                    _Result = t;
                    return;
                }

                _Result = Max(_Result, t);
            }
        }
        
        #endregion
    }
}
