using System;


namespace Framework.Enumerators
{
    /// <summary>
    ///     Enumerates dates year by year.
    /// </summary>
    public class YearEnumerator
      : DateTimeEnumerator
    {
        #region ctor

        /// <summary>
        ///     Initializes a new instance of
        ///     <see cref="YearEnumerator"></see>
        ///     class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        public YearEnumerator(DateTime start, DateTime end)
          : this(start, end, false)
        {
        }

        /// <summary>
        ///     Initializes a new instance of
        ///     <see cref="YearEnumerator"></see>
        ///     class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="reverse">
        ///     if set to <c>true</c> [reverse].
        /// </param>
        public YearEnumerator(DateTime start, DateTime end, bool reverse)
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
            // The first call confirms Start. Only years are compared before each later step.
            if (MustIncrement)
            {
                if (Current.Year >= End.Year)
                {
                    return false;
                }

                // AddYears turns 29 Feb into 28 Feb in years that are not leap years.
                Current = Current.AddYears(1);
            }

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
            // Like MoveNext, the first call confirms the starting date.
            if (MustIncrement)
            {
                if (Current.Year <= Start.Year)
                {
                    return false;
                }

                Current = Current.AddYears(-1);
            }

            return true;
        }

        #endregion MovePrev
    }
}
