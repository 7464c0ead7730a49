/*
 * Backs the cron dialog, where Scheduling holds the expression text and each change to it also
 * signals Description and NextDates, which are computed fresh on every read rather than cached.
 * Five schedule view models (monthly, weekly, daily, hourly, minutes) are built lazily with this
 * object passed in, so one exists only once its property is first read. Reset clears the
 * expression and then resets only the schedule models that have already been created.
 */
using Framework.Presentation;
using Framework.Scheduling;
using Inject.Models;
using Inject.Modules.Compiler.Integration;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;

namespace Inject.Modules.Compiler.Controls
{
    public class CronExpressionWindowModel : ViewModel, ICronExpressionAdapter
    {
        #region Fields
        private readonly DelegateCommand<Object> _ResetCommand;

        private readonly Lazy<ScheduleMonthlyViewModel> _Monthly;
        private readonly Lazy<ScheduleWeeklyViewModel> _Weekly;
        private readonly Lazy<ScheduleDailyViewModel> _Daily;
        private readonly Lazy<ScheduleHourlyViewModel> _Hourly;
        private readonly Lazy<ScheduleMinutesViewModel> _Minutes;

        private String _Scheduling;
        #endregion
        #region Properties
        public String Scheduling
        {
            get
            {
                return _Scheduling;
            }
            set
            {
                // The equality check skips the notifications, and with them the recomputation of
                // Description and NextDates by bound views, when the same text is assigned again.
                if (_Scheduling != value)
                {
                    _Scheduling = value;
                    RaisePropertyChanged(() => Scheduling);
                    RaisePropertyChanged(() => Description);
                    RaisePropertyChanged(() => NextDates);
                }
            }
        }
        public String Description
        {
            get
            {
                // A new descriptor is built on each read, with day-of-week numbers read as
                // starting at one rather than zero and the text in sentence casing.
                return new ExpressionDescriptor(Scheduling, new Options { DayOfWeekStartIndexZero = false, CasingType = CasingTypeEnum.Sentence })
                                .GetDescription(DescriptionTypeEnum.FULL);
            }
        }
        public ICollection<DateTime> NextDates
        {
            get
            {
                // Walks forward from the current UTC time, feeding each fire time found back in as
                // the next starting point, to collect up to five upcoming times. For example, an
                // expression firing at the top of each hour, read at 10:20, yields 11:00 through
                // 15:00.
                var result = new List<DateTime>();
                var formatter = new CronExpression(Scheduling);

                DateTime? dateTime = DateTime.Now.ToUniversalTime();
                for (int iLoop = 0; iLoop < 5; iLoop++)
                {
                    dateTime = formatter.GetNextValidTimeAfter(dateTime.Value);
                    // A null result means no later fire time exists, so the list can hold fewer
                    // than five entries.
                    if (dateTime == null)
                        break;
                    // Results are converted back to local time for display.
                    result.Add(dateTime.Value.ToLocalTime());
                }
                return result;
            }
        }
        #endregion
        #region Commands
        public ICommand ResetCommand
        {
            get { return _ResetCommand; }
        }
        #endregion
        #region View Models
        public ScheduleMonthlyViewModel Monthly
        {
            get { return _Monthly.Value; }
        }
        public ScheduleWeeklyViewModel Weekly
        {
            get { return _Weekly.Value; }
        }
        public ScheduleDailyViewModel Daily
        {
            get { return _Daily.Value; }
        }
        public ScheduleHourlyViewModel Hourly
        {
            get { return _Hourly.Value; }
        }
        public ScheduleMinutesViewModel Minutes
        {
            get { return _Minutes.Value; }
        }
        #endregion
        #region Constructors
        public CronExpressionWindowModel(String expression)
        {
            // This runs before the command and lazy fields are assigned, which is fine because the
            // setter only raises notifications and touches none of them.
            Scheduling = expression;

            _ResetCommand = new DelegateCommand<Object>(OnReset, o => { return true; });
            // Each factory passes this model to the schedule view model's constructor, and no
            // construction happens until the matching property is first read.
            _Daily = new Lazy<ScheduleDailyViewModel>(() => { return new ScheduleDailyViewModel(this); });
            _Hourly = new Lazy<ScheduleHourlyViewModel>(() => { return new ScheduleHourlyViewModel(this); });
            _Minutes = new Lazy<ScheduleMinutesViewModel>(() => { return new ScheduleMinutesViewModel(this); });
            _Monthly = new Lazy<ScheduleMonthlyViewModel>(() => { return new ScheduleMonthlyViewModel(this); });
            _Weekly = new Lazy<ScheduleWeeklyViewModel>(() => { return new ScheduleWeeklyViewModel(this); });
        }
        #endregion
        #region Command Handlers
        private void OnReset(Object parameter)
        {
            Scheduling = String.Empty;

            // The IsValueCreated guards keep a reset from constructing models that were never
            // shown.
            if (_Daily.IsValueCreated)
                _Daily.Value.Reset();
            if (_Hourly.IsValueCreated)
                _Hourly.Value.Reset();
            if (_Minutes.IsValueCreated)
                _Minutes.Value.Reset();
            if (_Monthly.IsValueCreated)
                _Monthly.Value.Reset();
            if (_Weekly.IsValueCreated)
                _Weekly.Value.Reset();
        }
        #endregion
    }
}
