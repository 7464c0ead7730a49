/*
 * Edits a weekly schedule, made of a start time plus any set of the seven weekdays, and keeps the
 * adapter's Scheduling string in step with it. The day flags sit in one seven-entry array that
 * both the OnSunday to OnSaturday properties and Parse write. On a real change, every setter
 * updates its value, calls Build to regenerate the full cron expression from all flags and the
 * time, and then raises its own notice. The constructor allocates the array and then calls Reset,
 * whose Parse fills the time and the flags directly without running Build.
 */
using System;
using System.Collections.Generic;

namespace Inject.Modules.Compiler.Controls
{
    /// <summary>
    /// Unlike the daily and monthly pages, days here combine freely, so the day-of-week field holds
    /// a comma list rather than a range or an ordinal.
    /// </summary>
    public class ScheduleWeeklyViewModel : CronExpressionViewModel
    {
        /// <summary>
        /// Indexed by the System.DayOfWeek value, Sunday 0 to Saturday 6. The array always has
        /// seven entries.
        /// </summary>
        readonly bool[] _DaysOfWeek;
        /// <summary>
        /// Returns the same array, not a copy, so the day setters and Parse change the stored flags
        /// through it. Readonly only fixes which array the field points to.
        /// </summary>
        bool[] DaysOfWeek
        {
            get { return _DaysOfWeek;}
        }

        /// <summary>
        /// Changing any one day rebuilds the whole day list from all seven flags.
        /// </summary>
        public bool OnSunday
        {
            get { return DaysOfWeek[0]; }
            set
            {
                // Compares with the stored flag first, so ticking a day that is already ticked
                // writes nothing and raises no notice.
                if (DaysOfWeek[0] != value)
                {
                    DaysOfWeek[0] = value;
                    Build();
                    RaisePropertyChanged(() => OnSunday);
                }
            }
        }

        public bool OnMonday
        {
            get { return DaysOfWeek[1];}
            set
            {
                if (DaysOfWeek[1] != value)
                {
                    DaysOfWeek[1] = value;
                    Build();
                    RaisePropertyChanged(() => OnMonday);
                }
            }
        }

        public bool OnTuesday
        {
            get { return DaysOfWeek[2];}
            set
            {
                if (DaysOfWeek[2] != value)
                {
                    DaysOfWeek[2] = value;
                    Build();
                    RaisePropertyChanged(() => OnTuesday);
                }
            }
        }

        public bool OnWednesday
        {
            get { return DaysOfWeek[3];}
            set
            {
                if (DaysOfWeek[3] != value)
                {
                    DaysOfWeek[3] = value;
                    Build();
                    RaisePropertyChanged(() => OnWednesday);
                }
            }
        }

        public bool OnThursday
        {
            get { return DaysOfWeek[4];}
            set
            {
                if (DaysOfWeek[4] != value)
                {
                    DaysOfWeek[4] = value;
                    Build();
                    RaisePropertyChanged(() => OnThursday);
                }
            }
        }

        public bool OnFriday
        {
            get { return DaysOfWeek[5];}
            set
            {
                if (DaysOfWeek[5] != value)
                {
                    DaysOfWeek[5] = value;
                    Build();
                    RaisePropertyChanged(() => OnFriday);
                }
            }
        }

        public bool OnSaturday
        {
            get { return DaysOfWeek[6];}
            set
            {
                if (DaysOfWeek[6] != value)
                {
                    DaysOfWeek[6] = value;
                    Build();
                    RaisePropertyChanged(() => OnSaturday);
                }
            }
        }

        /// <summary>
        /// No range check is made, and any hour value is written into the expression as it is.
        /// </summary>
        int _StartHour = 0;
        public int StartHour
        {
            get
            {
                return _StartHour;
            }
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

        int _StartMinute = 0;
        public int StartMinute
        {
            get
            {
                return _StartMinute;
            }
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

        public ScheduleWeeklyViewModel(ICronExpressionAdapter expression) : base(expression) 
        {
            // Must be allocated before Reset, because Parse writes into this array.
            _DaysOfWeek = new bool[7];
            Reset();
        }

        /// <summary>
        /// Days are appended from Sunday to Saturday, so the list is always in ascending order.
        /// Each day is written as its DayOfWeek value plus one: Monday and Friday at 07:45 give "0
        /// 45 7 ? * 2,6". With no day ticked, the day-of-week field is '*' (every day).
        /// </summary>
        void Build()
        {
            string tmpExpression;
            List<DayOfWeek> tmpList = new System.Collections.Generic.List<DayOfWeek>();
            if (OnSunday)
                tmpList.Add(DayOfWeek.Sunday);
            if (OnMonday)
                tmpList.Add(DayOfWeek.Monday);
            if (OnTuesday)
                tmpList.Add(DayOfWeek.Tuesday);
            if (OnWednesday)
                tmpList.Add(DayOfWeek.Wednesday);
            if (OnThursday)
                tmpList.Add(DayOfWeek.Thursday);
            if (OnFriday)
                tmpList.Add(DayOfWeek.Friday);
            if (OnSaturday)
                tmpList.Add(DayOfWeek.Saturday);

            var tmpArray = tmpList.ToArray();
            if(tmpArray.Length == 0)
            {
                tmpExpression = string.Format("0 {0} {1} ? * *", StartMinute, StartHour);
            }
            else
            {
                // The first day is written without a separator, and the loop prefixes every later
                // one with a comma, so Sunday and Wednesday give "1,4".
                tmpExpression = string.Format("0 {0} {1} ? * {2}", StartMinute, StartHour, (int)tmpArray[0] + 1);
                for (int index = 1; index < tmpArray.Length; index++)
                    tmpExpression += "," + ((int)tmpArray[index] + 1);
            }
            // The whole expression is replaced on each call, so the hour and minute are rewritten
            // even when only a day changed.
            Expression.Scheduling = tmpExpression;
        }

        /// <summary>
        /// Maps cron days 1-7 back to array indexes 0-6, after clearing the days read before. A
        /// value outside 1-7 throws IndexOutOfRangeException.
        /// </summary>
        protected override void Parse(string expression)
        {
            var exp = new Framework.Scheduling.CronExpressionParser(expression);
            // Backing fields are set directly, since the StartMinute and StartHour setters would
            // call Build and rewrite Scheduling while it is still being read.
            _StartMinute = exp.Minute;
            _StartHour = exp.Hour;
            // Reset is public and can run again, so without this clear a day ticked by an earlier
            // expression would stay ticked.
            Array.Clear(DaysOfWeek, 0, DaysOfWeek.Length);
            foreach(int value in exp.DaysOfWeek)
            {
                // Writes the array element rather than the OnMonday-style setters, so no Build
                // runs. A parsed list 2,6 sets indexes 1 and 5, which OnMonday and OnFriday read.
                DaysOfWeek[value-1] = true;
            }
        }
    }
}
