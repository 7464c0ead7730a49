#region

using System;
using Framework.Application.Data;

#endregion

namespace Inject.Runtime
{
    public class DistinctOperation<TResult> : AggregateOperation2<TResult>
    {
        #region Fields

        private int _Count;

        #endregion

        #region Constructors

        public DistinctOperation(Guid fromUid, Guid toUid)
            : base(fromUid, toUid)
        { 
        }

        #endregion

        #region Methods

        /// <summary>
        /// Counts every non-null value, so repeated values are counted each time.
        /// </summary>
        public override void Next(IItem item)
        {
            if (item[FromUid] != null)
            {
                _Count++;
            }
        }

        public override void Result(IItem item)
        {
            item[ToUid] = (TResult) Convert.ChangeType(_Count, typeof (TResult));
        }

        #endregion
    }
}
