/*
 * Counts the distinct non-null values of the FromUid field over every item passed to Next, then
 * writes that count, converted to TResult, into the ToUid field of the item given to Result.
 * Nothing resets the set or counter between rounds.
 */
#region

using System;
using System.Collections.Generic;
using Framework.Application.Data;

#endregion

namespace Inject.Runtime
{
    public class DistinctOperation<TResult> : AggregateOperation2<TResult>
    {
        #region Fields

        private int _Count;

        /// <summary>
        /// Uses default object equality, so a boxed int 1 and a boxed long 1 count as two values.
        /// </summary>
        private readonly HashSet<object> _Values = new HashSet<object>();

        #endregion

        #region Constructors

        public DistinctOperation(Guid fromUid, Guid toUid)
            : base(fromUid, toUid)
        { 
        }

        #endregion

        #region Methods

        /// <summary>
        /// Counts each distinct non-null value once.
        /// </summary>
        public override void Next(IItem item)
        {
            if (item[FromUid] != null && _Values.Add(item[FromUid]))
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
