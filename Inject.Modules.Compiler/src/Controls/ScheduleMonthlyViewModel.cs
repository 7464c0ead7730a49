/*
 * Edits a monthly cron schedule: a start time, a month interval and one of three day forms, namely
 * a fixed day number, the last day, or an ordinal weekday. Each setter stores its value, rebuilds
 * the expression into the shared adapter's Scheduling and raises change. Choosing a weekday or
 * ordinal clears the day number and the last-day flag so Build falls through to the weekday form.
 * Parse, run by Reset from the constructor, reads one day form and the time fields without
 * rebuilding.
 */
using System;
using Framework.Scheduling;

namespace Inject.Modules.Compiler.Controls
{
    public class ScheduleMonthlyViewModel : CronExpressionViewModel
    {
        int _DayOfMonth;
        public int DayOfMonth
        {
            get { return _DayOfMonth; }
            set
            {
                if (_DayOfMonth != value)
                {
                    _DayOfMonth = value;
                    Build();
                    RaisePropertyChanged(() => DayOfMonth);
                }
            }
        }

        OrdinalDayOfMonth _OrdinalDayOfMonth;
        public OrdinalDayOfMonth OrdinalDayOfMonth
        {
            get { return _OrdinalDayOfMonth; }
            set
            {
                if (_OrdinalDayOfMonth != value)
                {
                    // Clearing goes through the public setters, so each one whose value actually
                    // changes builds and notifies on its own; one edit here can write Scheduling
                    // up to three times, and only this setter's final write carries the new
                    // ordinal.
                    DayOfMonth = 0;
                    LastDayOfMonth = false;
                    _OrdinalDayOfMonth = value;
                    Build();
                    RaisePropertyChanged(() => OrdinalDayOfMonth);
                }
            }
        }

        DayOfWeek _DayOfWeek;
        public DayOfWeek DayOfWeek
        {
            get { return _DayOfWeek; }
            set
            {
                if (DayOfWeek != value)
                {
                    DayOfMonth = 0;
                    LastDayOfMonth = false;
                    _DayOfWeek = value;
                    Build();
                    RaisePropertyChanged(() => DayOfWeek);
                }
            }
        }

        bool _LastDayOfMonth;
        public bool LastDayOfMonth
        {
            get { return _LastDayOfMonth; }
            set
            {
                if (_LastDayOfMonth != value)
                {
                    // Both true and false clear the day number, so turning the flag off leaves
                    // Build on the weekday form with the stored DayOfWeek and ordinal.
                    DayOfMonth = 0;
                    _LastDayOfMonth = value;
                    Build();
                    RaisePropertyChanged(() => LastDayOfMonth);
                }
            }
        }

        int _MonthInterval;
        public int MonthInterval
        {
            get { return _MonthInterval; }
            set
            {
                if (_MonthInterval != value)
                {
                    _MonthInterval = value;
                    Build();
                    RaisePropertyChanged(() => MonthInterval);
                }

            }
        }

        int _StartHour;
        public int StartHour
        {
            get { return _StartHour; }
            set
            {
                if (_StartHour != value)
                {
                    _StartHour = value;
                    Build();
                    RaisePropertyChanged(() => StartHour);
                }
            }
        }

        int _StartMinute;
        public int StartMinute
        {
            get { return _StartMinute; }
            set
            {
                if (_StartMinute != value)
                {
                    _StartMinute = value;
                    Build();
                    RaisePropertyChanged(() => StartMinute);
                }
            }
        }

        public ScheduleMonthlyViewModel(ICronExpressionAdapter expression) : base(expression)
        {
            Reset();
        }

        /// <summary>
        /// LastDayOfMonth wins over DayOfMonth, and DayOfMonth wins over the weekday form. Minute
        /// 0, hour 9, day 15 and interval 2 give "0 0 9 15 1/2 ?". The weekday form writes
        /// DayOfWeek plus one (Sunday 1, Saturday 7), then '#', then the ordinal's integer value.
        /// </summary>
        void Build()
        {
            string tmpExpression;
            // Minute 30, hour 6, interval 1, Monday and an ordinal whose value is 2 give "0 30 6 ?
            // 1/1 2#2", since Monday's DayOfWeek value is 1.
            if (LastDayOfMonth)
                tmpExpression = string.Format("0 {0} {1} L 1/{2} ?", StartMinute, StartHour, MonthInterval);
            else if (DayOfMonth > 0)
                tmpExpression = string.Format("0 {0} {1} {2} 1/{3} ?", StartMinute, StartHour, DayOfMonth, MonthInterval);
            else
                tmpExpression = string.Format("0 {0} {1} ? 1/{2} {3}#{4}", StartMinute, StartHour, MonthInterval, (int)DayOfWeek + 1, (int)OrdinalDayOfMonth);

            Expression.Scheduling = tmpExpression;
        }

        protected override void Parse(string expression)
        {
            var exp = new Framework.Scheduling.CronExpressionParser(expression);
            var tmpTuple = exp.OrdinalDayOfMonth;
            // The other day fields are not reset here, so a second Reset keeps whatever they held
            // before.
            if (tmpTuple != null)
            {
                _OrdinalDayOfMonth = (OrdinalDayOfMonth)tmpTuple.Item2;
                // The cast binds before the minus, so Item1 becomes a DayOfWeek and then steps
                // back one, undoing Build's plus one: cron 2 maps to Monday.
                _DayOfWeek = (DayOfWeek)tmpTuple.Item1 - 1;
            }
            else if (exp.LastDayOfMonth)
            {
                _LastDayOfMonth = true;
            }
            else
            {
                _DayOfMonth = exp.DayOfMonth;
            }

            _MonthInterval = exp.MonthInterval;
            _StartMinute= exp.Minute;
            _StartHour = exp.Hour;
        }
    }
}
