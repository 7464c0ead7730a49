/*
 * Holds an IValue source and passes its Value through. The source is given directly, or produced
 * by a delegate on first read and then kept; Value is virtual so that subclasses can add steps
 * around the read.
 */
using System;

namespace Framework.Expressions
{
    public class ValueImpl<TValue, TResult> : IValue<TResult>
        where TValue : IValue<TResult>
    {
        private readonly Func<TValue> _ValueDelegate;
        private TValue _ValueRef;

        private TValue ValueRef
        {
            get
            {
                if (_ValueRef == null)
                {
                    // A delegate that returns null is called again on the next read.
                    _ValueRef = _ValueDelegate();
                }
                return _ValueRef;
            }
        }

        public virtual TResult Value
        {
            get { return ValueRef.Value; }
        }

        public ValueImpl(Func<TValue> valueDelegate)
        {
            _ValueDelegate = valueDelegate;
        }

        public ValueImpl(TValue value)
        {
            _ValueRef = value;
        }
    }
}
