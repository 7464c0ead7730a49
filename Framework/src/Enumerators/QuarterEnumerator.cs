using System;


namespace Framework.Enumerators
{
    /// <summary>
    ///     Enumerates dates quarter by quarter.
    /// </summary>
    public class QuarterEnumerator
      : DateTimeEnumerator
    {
        #region ctor

        /// <summary>
        ///     Initializes a new instance of
        ///     <see cref="QuarterEnumerator"></see>
        ///     class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public QuarterEnumerator(DateTime start, DateTime end)
          : this(start, end, false)
        {
        }

        /// <summary>
        ///     Initializes a new instance of
        ///     <see cref="QuarterEnumerator"></see>
        ///     class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="reverse">
        ///     if set to <c>true</c> [reverse].
        /// </param>
        public QuarterEnumerator(DateTime start, DateTime end, bool reverse)
          : base(start, end, reverse)
        {
        }

        #endregion ctor

        #region MoveNext

        /// <summary>
        ///     Moves to next date.
        /// </summary>
        /// <returns>
        ///   true if move was successfull; otherwise false.
        /// </returns>
        public override bool MoveNext()
        {
            // After the first call, each step jumps to the first day of the next quarter and drops
            // the time of day. For example, 15 Feb goes to 1 Apr, then 1 Jul.
            var next = MustIncrement
              ? (Current.Quarter() == 1
                ? new DateTime(Current.Year, 4, 1)
                : (Current.Quarter() == 2
                  ? new DateTime(Current.Year, 7, 1)
                  : (Current.Quarter() == 3
                    ? new DateTime(Current.Year, 10, 1)
                    : new DateTime(Current.Year + 1, 1, 1))))
              : Current;

            // The first date yielded is the raw start, which may fall in the middle of a quarter.
            if (next > End)
            {
                return false;
            }

            Current = next;

            return true;
        }

        #endregion MoveNext

        #region MovePrev

        /// <summary>
        ///     Moves to prev date.
        /// </summary>
        /// <returns>
        ///   true if move was successfull; otherwise false.
        /// </returns>
        public override bool MovePrev()
        {
            // Going back moves to the first day of the previous quarter, not the start of the
            // current one. For example, 15 May goes to 1 Jan.
            var next = MustIncrement
              ? (Current.Quarter() == 1
                ? new DateTime(Current.Year - 1, 10, 1)
                : (Current.Quarter() == 2
                  ? new DateTime(Current.Year, 1, 1)
                  : (Current.Quarter() == 3
                    ? new DateTime(Current.Year, 4, 1)
                    : new DateTime(Current.Year, 7, 1))))
              : Current;

            if (next < Start)
            {
                return false;
            }

            Current = next;

            return true;
        }

        #endregion MovePrev
    }
}
