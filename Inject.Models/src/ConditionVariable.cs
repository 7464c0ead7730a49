/*
 * Builds condition values that are computed when GetValue is called rather than stored. The base
 * class yields null, the Guid variant yields a new or empty Guid, and the DateTime variant yields
 * a date anchored on today and shifted by a signed count of scope units. Every class copies itself
 * through a protected copy constructor that its Clone override calls, so a clone keeps its runtime
 * subclass and settings. The XmlInclude attributes let XmlSerializer read and write both
 * subclasses where a ConditionVariable is expected.
 */
using System;
using System.Xml.Serialization;
using Framework;
using Framework.Reflection;
using Framework.Exceptions;
using System.Globalization;
using Framework.Collections;

namespace Inject.Models
{
    [XmlInclude(typeof(GuidConditionVariable)), XmlInclude(typeof(DateTimeConditionVariable))]
    public class ConditionVariable : ICloneable<ConditionVariable>
    {
        protected ConditionVariable(ConditionVariable original) { }
        public ConditionVariable() { }
        /// <summary>
        /// Each subclass overrides this; without an override, cloning a subclass instance would
        /// produce a plain ConditionVariable and lose its settings.
        /// </summary>
        public virtual ConditionVariable Clone() { return new ConditionVariable(this); }
        /// <summary>
        /// The base value is null, so callers get a real value only from a subclass override.
        /// </summary>
        public virtual object GetValue() {
            return null;
        }
    }

    public class GuidConditionVariable : ConditionVariable
    {
        #region Properties
        public GuidConditionFunction Function { get; set; }
        #endregion
        #region Constructor
        protected GuidConditionVariable(GuidConditionVariable original) : base(original)
        {
            Function = original.Function;
        }
        public GuidConditionVariable() { }
        #endregion

        #region Methods
        /// <summary>
        /// The value is computed on each call, so two calls with Function New return two different
        /// Guids. Any Function other than New returns Guid.Empty.
        /// </summary>
        public override object GetValue()
        {
            if (Function == Inject.Models.GuidConditionFunction.New)
                return Guid.NewGuid();
            else
                return Guid.Empty;
        }

        #endregion
        #region ICloneable<ConditionVariable>
        public override ConditionVariable Clone() { return new GuidConditionVariable(this); }
        #endregion
    }

    public class DateTimeConditionVariable : ConditionVariable
    {
        #region Properties
        public DateTimeConditionFunction Function { get; set; }
        public DateTimeConditionScope Scope { get; set; }
        /// <summary>
        /// Culture is read only when Scope is Week, to pick the calendar used to add weeks.
        /// </summary>
        public string Culture { get; set; }
        public Int32 Value { get; set; }
        #endregion

        #region Constructor
        protected DateTimeConditionVariable(DateTimeConditionVariable original) : base(original)
        {
            Function = original.Function;
            Culture = original.Culture;
            Scope = original.Scope;
            Value = original.Value;
        }
        public DateTimeConditionVariable() { }
        #endregion

        #region Methods
        /// <summary>
        /// A null or empty Culture falls back to the thread's current culture. Otherwise the name
        /// must be one that CreateSpecificCulture accepts, or it throws CultureNotFoundException.
        /// </summary>
        private CultureInfo GetCultureInfo()
        {
            if (string.IsNullOrEmpty(Culture))
                return CultureInfo.CurrentCulture;
            else
                return CultureInfo.CreateSpecificCulture(Culture);
        }

        /// <summary>
        /// Works in two steps. Function picks an anchor: today's midnight, or the scope helper's
        /// start or end for today. A nonzero Value then moves that anchor by Value units of Scope.
        /// Example: Function Start, Scope Quarter and Value -1 take the quarter start for today and
        /// subtract three months.
        /// </summary>
        public override object GetValue()
        {
            DateTime result;

            switch (Function)
            {
                case DateTimeConditionFunction.Start:
                    result = DateTime.Today;
                    switch (Scope)
                    {
                        case Inject.Models.DateTimeConditionScope.Month:
                            result = result.MonthStart();
                            break;
                        case Inject.Models.DateTimeConditionScope.Quarter:
                            result = result.QuarterStart();
                            break;
                        case Inject.Models.DateTimeConditionScope.Semester:
                            result = result.SemesterStart();
                            break;
                        case Inject.Models.DateTimeConditionScope.Week:
                            result = result.WeekStart();
                            break;
                        // Day and Hour have no period helper, so the anchor stays at today's
                        // midnight. A Scope not listed here is treated as Year.
                        case Inject.Models.DateTimeConditionScope.Day:
                        case Inject.Models.DateTimeConditionScope.Hour:
                            break;
                        default:
                            result = result.YearStart();
                            break;
                    }
                    break;
                case DateTimeConditionFunction.End:
                    result = DateTime.Today;
                    switch (Scope)
                    {
                        case Inject.Models.DateTimeConditionScope.Month:
                            result = result.MonthEnd();
                            break;
                        case Inject.Models.DateTimeConditionScope.Quarter:
                            result = result.QuarterEnd();
                            break;
                        case Inject.Models.DateTimeConditionScope.Semester:
                            result = result.SemesterEnd();
                            break;
                        case Inject.Models.DateTimeConditionScope.Week:
                            result = result.WeekEnd();
                            break;
                        case Inject.Models.DateTimeConditionScope.Day:
                        case Inject.Models.DateTimeConditionScope.Hour:
                            break;
                        default:
                            result = result.YearEnd();
                            break;
                    }
                    break;
                // Any other Function anchors on today's midnight but still receives the Value
                // offset below.
                default:
                    result = DateTime.Today;
                    break;
            }

            // Zero means no shift; negative values move back in time.
            if (Value != 0)
            {
                switch (Scope)
                {
                    case Inject.Models.DateTimeConditionScope.Day:
                        result = result.AddDays(Value);
                        break;
                    // Every Hour anchor is today's midnight, so Value 5 gives 05:00 today and
                    // Value -1 gives 23:00 yesterday.
                    case Inject.Models.DateTimeConditionScope.Hour:
                        result = result.AddHours(Value);
                        break;
                    case Inject.Models.DateTimeConditionScope.Month:
                        result = result.AddMonths(Value);
                        break;
                    // Quarters and semesters are added as months; for example, Value 2 adds 6
                    // months for Quarter and 12 for Semester.
                    case Inject.Models.DateTimeConditionScope.Quarter:
                        result = result.AddMonths(Value * 3);
                        break;
                    case Inject.Models.DateTimeConditionScope.Semester:
                        result = result.AddMonths(Value * 6);
                        break;
                    case Inject.Models.DateTimeConditionScope.Week:
                        // Week shifts go through the selected culture's calendar rather than
                        // through AddDays.
                        result = GetCultureInfo().Calendar.AddWeeks(result, Value);
                        break;
                    // Year and any unlisted Scope add whole years.
                    default:
                        result = result.AddYears(Value);
                        break;
                }
            }
            return result;
        }
        #endregion
        #region ICloneable<ConditionVariable>
        public override ConditionVariable Clone() { return new DateTimeConditionVariable(this); }
        #endregion
    }
}
