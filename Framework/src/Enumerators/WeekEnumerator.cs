using System;
using System.Globalization;


namespace Framework.Enumerators
{
    /// <summary>
    ///     Enumerates dates week by week.
    /// </summary>
    public class WeekEnumerator
      : DateTimeEnumerator
    {
        #region ctor

        /// <summary>
        ///     Initializes a new instance of
        ///     <see cref="WeekEnumerator"></see>
        ///     class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public WeekEnumerator(DateTime start, DateTime end)
          : this(start, end, false)
        {
        }

        /// <summary>
        ///     Initializes a new instance of
        ///     <see cref="WeekEnumerator"></see>
        ///     class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="reverse">
        ///     if set to <c>true</c> [reverse].
        /// </param>
        public WeekEnumerator(DateTime start, DateTime end, bool reverse)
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
            // Steps seven days through the current culture's calendar. For example, 1 Jan to 20
            // Jan gives 1, 8 and 15 Jan.
            DateTime next = MustIncrement ? CultureInfo.CurrentCulture.Calendar.AddWeeks(Current, 1) : Current;

            // A step past End returns false and leaves Current on the last valid week.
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
            // Weeks are counted back from the current date, so they keep End's weekday and not
            // Start's.
            DateTime next = MustIncrement ? CultureInfo.CurrentCulture.Calendar.AddWeeks(Current, -1) : Current;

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
