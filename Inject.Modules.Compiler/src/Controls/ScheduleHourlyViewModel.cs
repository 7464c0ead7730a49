/*
 * Edits an hourly cron schedule in one of two forms: every N hours from midnight, or once a day at
 * a set hour and minute. Each setter stores its value, rebuilds the expression into the shared
 * adapter's Scheduling and raises change; Parse, run by Reset from the constructor, fills only the
 * backing fields.
 */
namespace Inject.Modules.Compiler.Controls
{
    public class ScheduleHourlyViewModel : CronExpressionViewModel
    {
        int _HourInterval = 0;
        public int HourInterval
        {
            get
            {
                return _HourInterval;
            }
            set
            {
                if (_HourInterval != value)
                {
                    _HourInterval = value;
                    Build();
                    RaisePropertyChanged(() => HourInterval);
                }
            }
        }

        int _StartHour = 0;
        public int StartHour
        {
            get { return _StartHour; }
            set 
            {
                if (_StartHour != value)
                {
                    // Clears the interval so Build leaves the every-N form, which it picks
                    // whenever the interval is above zero; the nested setter also builds once,
                    // still with the old time.
                    HourInterval = 0;
                    _StartHour = value;
                    Build();
                    RaisePropertyChanged(() => StartHour);
                }
            }
        }

        int _StartMinute = 0;
        public int StartMinute
        {
            get { return _StartMinute; }
            set
            {
                if (_StartMinute != value)
                {
                    HourInterval = 0;
                    _StartMinute = value;
                    Build();
                    RaisePropertyChanged(() => StartMinute);
                }
            }
        }
        public ScheduleHourlyViewModel(ICronExpressionAdapter expression) : base(expression)
        {
            Reset();
        }

        void Build()
        {
            string tmpExpression;
            // Interval 3 gives "0 0 0/3 1/1 * ?"; interval 0 with minute 30 and hour 8 gives "0 30
            // 8 1/1 * ?".
            if (HourInterval > 0)
                tmpExpression = string.Format("0 0 0/{0} 1/1 * ?", HourInterval);
            else
                tmpExpression = string.Format("0 {0} {1} 1/1 * ?", StartMinute, StartHour);

            Expression.Scheduling = tmpExpression;
        }

        protected override void Parse(string expression)
        {
            var exp = new Framework.Scheduling.CronExpressionParser(expression);
            _StartMinute = exp.Minute;
            _StartHour= exp.Hour;
            _HourInterval = exp.HourInterval;
        }
    }
}
