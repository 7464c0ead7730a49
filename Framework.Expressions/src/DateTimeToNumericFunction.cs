/*
 * Maps a DateTime operand to a value by name. "DayOfWeek" gives the day's DayOfWeek value, and
 * "Week" gives the week of the year by the current culture's calendar.
 */
using System;
using System.Linq.Expressions;
using System.Globalization;

namespace Framework.Expressions
{
    public class DateTimeToNumericFunction<TOperand, TResult>
        : Function<TOperand, TResult>
    {
        public DateTimeToNumericFunction(String functionName, IValue<TOperand> operand)
            : base(typeof(DateTime), functionName, operand)
        { }

        protected override Func<TOperand, TResult> Build(Type type, String functionName)
        {
            // Runs from the base constructor, so an unknown name throws InvalidOperationException
            // while the object is being built; the type argument is not used.
            if (functionName == "DayOfWeek")
            {
                return x => (TResult)this.DayOfWeek(x);
            }
            if (functionName == "Week")
            {
                return x => (TResult)this.Week(x);
            }
            throw new InvalidOperationException();
        }

        private Object DayOfWeek(Object date)
        {
            return ((DateTime)date).DayOfWeek;
        }

        private Object Week(Object date)
        {
            // Counts weeks with FirstFullWeek and the current culture's first day of the week, so
            // the result depends on the culture in effect when Value is read.
            return CultureInfo.CurrentCulture.Calendar.GetWeekOfYear((DateTime)date, CalendarWeekRule.FirstFullWeek,
                CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
        }
    }
}
