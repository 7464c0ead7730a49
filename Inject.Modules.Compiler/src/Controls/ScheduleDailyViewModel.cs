/*
 * Keeps a daily schedule, made of a start time plus either a step in days or the weekdays Monday
 * to Friday, in step with the adapter's Scheduling string. On a real change, each setter stores
 * the new value, calls Build to rewrite the whole cron expression from all four values, and then
 * raises its own notice. The constructor calls Reset, which reads Scheduling back through Parse
 * into the backing fields without building.
 */
namespace Inject.Modules.Compiler.Controls
{
    public class ScheduleDailyViewModel : CronExpressionViewModel
    {
        int _DayInterval=0;
        public int DayInterval
        {
            get
            {
                return _DayInterval;
            }
            set
            {
                // The equality check means that setting the current value again neither rewrites
                // Scheduling nor raises a notice.
                if(_DayInterval != value)
                {
                    _DayInterval = value;
                    // Build runs before the notice, so whoever reacts to the property change
                    // already finds the new expression in Scheduling.
                    Build();
                    RaisePropertyChanged(() => DayInterval);
                }
            }
        }

        /// <summary>
        /// When true, Build writes the day-of-week range 2-6 with '?' for day of month. DayInterval
        /// is then left out of the expression.
        /// </summary>
        bool _EveryWeekDay=false;
        public bool EveryWeekDay
        {
            get
            {
                return _EveryWeekDay;
            }
            set
            {
                if(_EveryWeekDay != value)
                {
                    _EveryWeekDay = value;
                    Build();
                    RaisePropertyChanged(() => EveryWeekDay);
                }
            }
        }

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

        public ScheduleDailyViewModel(ICronExpressionAdapter expression) : base(expression)
        {
            // Runs after the base constructor has stored the adapter, which Reset needs in order
            // to read Scheduling.
            Reset();
        }

        /// <summary>
        /// StartHour 8, StartMinute 15 and DayInterval 3 give "0 15 8 1/3 * ?". With EveryWeekDay
        /// set, the same time gives "0 15 8 ? * 2-6".
        /// </summary>
        void Build()
        {
            string tmpExpression;
            // EveryWeekDay is checked first, and while it is true DayInterval keeps its value but
            // has no effect on the output.
            if(EveryWeekDay)
                tmpExpression = string.Format("0 {0} {1} ? * 2-6", StartMinute, StartHour);
            else
                tmpExpression = string.Format("0 {0} {1} 1/{2} * ?", StartMinute, StartHour, DayInterval);

            Expression.Scheduling = tmpExpression;
        }

        /// <summary>
        /// Uses backing fields so that loading does not run Build and overwrite Scheduling.
        /// </summary>
        protected override void Parse(string expression)
        {
            var exp = new Framework.Scheduling.CronExpressionParser(expression);
            _StartMinute = exp.Minute;
            _StartHour = exp.Hour;
            _DayInterval = exp.DayOfMonthInterval;
            // True only for exactly this list in this order. Days 2,3, or any other set, read as
            // false, and the page then shows the day-interval form.
            _EveryWeekDay = string.Join(",", exp.DaysOfWeek) == "2,3,4,5,6";
        }
    }
}
