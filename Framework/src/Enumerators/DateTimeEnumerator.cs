using System;
using System.Collections;
using System.Collections.Generic;

namespace Framework.Enumerators
{
    /// <summary>
    ///     Provides a base class for enumerating dates between a start and an end date.
    /// </summary>
    public abstract class DateTimeEnumerator
      : IDateTimeEnumerator
    {
        #region Start

        private readonly DateTime _Start;

        /// <summary>
        ///     Gets the start datetime value evaluated by the current enumerator.
        /// </summary>
        /// <value>The start datetime value evaluated by the current enumerator.</value>
        protected DateTime Start => _Start;

        #endregion Start

        #region End

        private readonly DateTime _End;

        /// <summary>
        ///     Gets the end datetime value evaluated by the current enumerator.
        /// </summary>
        /// <value>The end datetime value evaluated by the current enumerator.</value>
        protected DateTime End => _End;

        #endregion End

        #region Reverse

        private readonly bool _Reverse;

        /// <summary>
        ///     Gets value indicating whether the enumeration orden is reverse.
        /// </summary>
        /// <value>
        ///     <c>true</c> if the enumeration orden is reverse; otherwise, <c>false</c>.
        /// </value>
        protected bool Reverse => _Reverse;

        #endregion Reverse

        #region MustIncrement

        /// <summary>
        /// When false, the next MoveNext or MovePrev stays on the current date instead of stepping,
        /// so the start date itself is yielded first.
        /// </summary>
        private bool _MustIncrement;

        /// <summary>
        ///     Gets value indicating whether next time increment operations needed.
        /// </summary>
        protected bool MustIncrement
        {
            // Reading this flag has a side effect: it returns the old value and then sets it to
            // true, so only the first read after Reset gives false.
            get
            {
                bool result = _MustIncrement;

                if (!_MustIncrement)
                {
                    _MustIncrement = true;
                }

                return result;
            }

            // Any assignment clears the flag, whatever value is assigned.
            set
            {
                _MustIncrement = false;
            }
        }

        #endregion MustIncrement

        #region ctor

        /// <summary>
        ///     Initializes a new instance of
        ///     <see cref="DateTimeEnumerator"></see>
        ///     derived class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="reverse">if set to <c>true</c> [reverse].</param>
        /// <exception cref="System.InvalidOperationException">Start date > End date</exception>
        protected DateTimeEnumerator(DateTime start, DateTime end, bool reverse)
        {
            // Start equal to End is allowed and gives exactly one date.
            if (start > end)
                throw new InvalidOperationException("Start date > End date");

            _Reverse = reverse;
            _Start = start;
            _End = end;

            // Reset places Current at the first date before any move, unlike usual enumerators
            // that start before the first element.
            Reset();
        }

        #endregion ctor

        #region MoveNext

        /// <summary>
        ///     Moves to next date.
        /// </summary>
        /// <returns>true if move was successfull; otherwise false.</returns>
        public abstract bool MoveNext();

        #endregion MoveNext

        #region MovePrev

        /// <summary>
        ///     Moves to prev date.
        /// </summary>
        /// <returns>true if move was successfull; otherwise false.</returns>
        public abstract bool MovePrev();

        #endregion MovePrev

        #region Current

        /// <summary>
        ///     Gets the element in the collection at the current position of the enumerator.
        /// </summary>
        /// <returns>The element in the collection at the current position of the enumerator.</returns>
        public DateTime Current
        {
            get;
            protected set;
        }

        #endregion Current

        #region Dispose

        /// <summary>
        ///     Releases all the resources used by the DateTimeEnumerator.
        /// </summary>
        public void Dispose()
        {
            // Dispose only resets position, as there is nothing else to release.
            Reset();
        }

        #endregion Dispose

        #region IEnumerator.Current

        /// <summary>
        ///     Gets the element in the collection at the current position of the enumerator.
        /// </summary>
        /// <returns>The element in the collection at the current position of the enumerator.</returns>
        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        #endregion IEnumerator.Current

        #region Reset

        /// <summary>
        ///     Sets the enumerator to its initial position, which is before the first element in the collection.
        /// </summary>
        public void Reset()
        {
            // A reverse walk starts at End and is meant to be driven with MovePrev, while a
            // forward walk starts at Start and uses MoveNext.
            Current = Reverse ? End : Start;
            MustIncrement = false;
        }

        #endregion Reset
    }
}
