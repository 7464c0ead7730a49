/*
 * Edits a cron schedule that fires every N minutes: setting MinuteInterval writes "0 0/N * 1/1 *
 * ?" into the shared adapter's Scheduling, so 15 gives "0 0/15 * 1/1 * ?". Parse, run by Reset
 * from the constructor, reads the interval back without rebuilding.
 */
namespace Inject.Modules.Compiler.Controls
{
    public class ScheduleMinutesViewModel : CronExpressionViewModel
    {
        int _MinuteInterval=0;
        public int MinuteInterval
        {
            get { return _MinuteInterval; }
            set 
            {
                if (_MinuteInterval != value)
                {
                    _MinuteInterval = value;
                    Build();
                    RaisePropertyChanged(() => MinuteInterval);
                }
            }
        }

        public ScheduleMinutesViewModel(ICronExpressionAdapter expression) : base(expression)
        {
            Reset();
        }

        void Build()
        {
            Expression.Scheduling = string.Format("0 0/{0} * 1/1 * ?", MinuteInterval);
        }

        protected override void Parse(string expression)
        {
            var exp = new Framework.Scheduling.CronExpressionParser(expression);
            _MinuteInterval = exp.MinuteInterval;
        }
    }
}
