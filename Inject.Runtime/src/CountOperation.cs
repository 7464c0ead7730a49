/*
 * Counts the items passed to Next and writes the count, converted to TResult, as the result.
 */
#region

using System;
using Framework.Application.Data;

#endregion

namespace Inject.Runtime
{
    public class CountOperation<TResult> : AggregateOperation2<TResult>
    {
        private int _Count;

        public CountOperation(Guid fromUid, Guid toUid)
            : base(fromUid, toUid)
        {
        }

        public override void Next(IItem item)
        {
            // The value under FromUid is never read, so items whose value is null are counted too.
            _Count++;
        }

        public override void Result(IItem item)
        {
            item[ToUid] = (TResult) Convert.ChangeType(_Count, typeof (TResult));
        }
    }
}
