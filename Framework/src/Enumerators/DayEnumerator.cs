using System;
using System.Globalization;


namespace Framework.Enumerators
{
    /// <summary>
    ///     Enumerates dates day by day.
    /// </summary>
    public class DayEnumerator
      : DateTimeEnumerator
    {
        #region ctor

        /// <summary>
        ///     Initializes a new instance of
        ///     <see cref="DayEnumerator"></see>
        ///     class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public DayEnumerator(DateTime start, DateTime end)
          : this(start, end, false)
        {
        }

        /// <summary>
        ///     Initializes a new instance of
        ///     <see cref="DayEnumerator"></see>
        ///     class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="reverse">
        ///     if set to <c>true</c> [reverse].
        /// </param>
        public DayEnumerator(DateTime start, DateTime end, bool reverse)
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
            // The first call returns Start itself, and later calls add one day. A range of 3 Jan
            // to 5 Jan gives three dates.
            DateTime next = MustIncrement ? CultureInfo.CurrentCulture.Calendar.AddDays(Current, 1) : Current;

            // End is inclusive, including its time of day.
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
            // Start is inclusive, and a step before it stops the walk with Current unchanged.
            DateTime next = MustIncrement ? CultureInfo.CurrentCulture.Calendar.AddDays(Current, -1) : Current;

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
