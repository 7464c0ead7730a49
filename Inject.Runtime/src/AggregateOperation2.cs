/*
 * Base class for the aggregate operations. A caller passes items one at a time to Next, which
 * folds the value stored under FromUid into _Result. The caller then calls Result, which writes
 * the folded value into an item under ToUid. _Result starts at default(TResult), for example 0 for
 * numeric types, and subclasses update it in place.
 */
#region

using System;
using Framework.Application.Data;

#endregion

namespace Inject.Runtime
{
    public abstract class AggregateOperation2<TResult> : IAggregateOperation
    {
        #region Fields

        protected TResult _Result;

        #endregion

        #region Properties

        private readonly Guid _FromUid;

        private readonly Guid _ToUid;

        protected Guid FromUid
        {
            get { return _FromUid; }
        }

        protected Guid ToUid
        {
            get { return _ToUid; }
        }

        #endregion

        #region Constructors

        protected AggregateOperation2(Guid fromUid, Guid toUid)
        {
            _ToUid = toUid;
            _FromUid = fromUid;
            _Result = default(TResult);
        }

        #endregion

        #region Methods

        public abstract void Next(IItem item);

        public virtual void Result(IItem item)
        {
            item[ToUid] = _Result;
        }

        #endregion
    }
}
