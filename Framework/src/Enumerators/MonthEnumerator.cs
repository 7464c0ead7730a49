using System;
using System.Globalization;


namespace Framework.Enumerators
{
    /// <summary>
    ///     Enumerates dates month by month.
    /// </summary>
    public class MonthEnumerator
      : DateTimeEnumerator
    {
        #region ctor

        /// <summary>
        ///     Initializes a new instance of
        ///     <see cref="MonthEnumerator"></see>
        ///     class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public MonthEnumerator(DateTime start, DateTime end)
          : this(start, end, false)
        {
        }

        /// <summary>
        ///     Initializes a new instance of
        ///     <see cref="MonthEnumerator"></see>
        ///     class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="reverse">
        ///     if set to <c>true</c> [reverse].
        /// </param>
        public MonthEnumerator(DateTime start, DateTime end, bool reverse)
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
            // AddMonths clamps to the end of the month, so a start on the 31st can drift. For
            // example, 31 Jan gives 28 or 29 Feb, and later months keep that day.
            DateTime next = MustIncrement ? CultureInfo.CurrentCulture.Calendar.AddMonths(Current, 1) : Current;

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
            // Clamping also applies going back, so 31 Mar moves to the last day of Feb.
            DateTime next = MustIncrement ? CultureInfo.CurrentCulture.Calendar.AddMonths(Current, -1) : Current;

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
