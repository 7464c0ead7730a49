using System;


namespace Framework.Enumerators
{
    /// <summary>
    ///     Enumerates dates semester by semester.
    /// </summary>
    public class SemesterEnumerator
      : DateTimeEnumerator
    {
        #region ctor

        /// <summary>
        ///     Initializes a new instance of
        ///     <see cref="SemesterEnumerator"></see>
        ///     class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public SemesterEnumerator(DateTime start, DateTime end)
          : this(start, end, false)
        {
        }

        /// <summary>
        ///     Initializes a new instance of
        ///     <see cref="SemesterEnumerator"></see>
        ///     class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="reverse">
        ///     if set to <c>true</c> [reverse].
        /// </param>
        public SemesterEnumerator(DateTime start, DateTime end, bool reverse)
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
            // Steps to 1 Jul or to the next 1 Jan, depending on the half-year given by Semester().
            // For example, 10 Mar goes to 1 Jul, then to 1 Jan of the next year.
            DateTime next = MustIncrement
              ? (Current.Semester() == 1
                ? new DateTime(Current.Year, 7, 1)
                : new DateTime(Current.Year + 1, 1, 1))
              : Current;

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
            // From a date in the second half, stepping back gives 1 Jan of the same year. For
            // example, 20 Sep goes to 1 Jan.
            DateTime next = MustIncrement
              ? (Current.Semester() == 1
                ? new DateTime(Current.Year - 1, 7, 1)
                : new DateTime(Current.Year, 1, 1))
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
