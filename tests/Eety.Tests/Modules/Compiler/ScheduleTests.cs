using System;
using Framework.Scheduling;
using Inject.Modules.Compiler.Controls;
using Xunit;

namespace Eety.Tests.Modules.Compiler
{
    /// <summary>
    /// The schedule window's pages writing the workflow's cron expression, its description and next
    /// dates, and a page reading an expression back.
    /// </summary>
    public class ScheduleTests
    {
        [Fact]
        public void MonthlyPageWritesTheNthWeekdayAndReadsItBack()
        {
            var window = new CronExpressionWindowModel(null);
            window.Monthly.StartHour = 9;
            window.Monthly.StartMinute = 30;
            window.Monthly.OrdinalDayOfMonth = OrdinalDayOfMonth.Third;
            window.Monthly.DayOfWeek = DayOfWeek.Monday;

            Assert.Equal("0 30 9 ? 1/1 2#3", window.Scheduling);
            Assert.Equal("At 09:30, on the third Monday of the month, every month", window.Description);
            Assert.All(window.NextDates, d => Assert.Equal(new object[] { DayOfWeek.Monday, 3, 9, 30 }, new object[] { d.DayOfWeek, (d.Day + 6) / 7, d.Hour, d.Minute }));
            var reopened = new CronExpressionWindowModel(window.Scheduling).Monthly;
            Assert.Equal(new object[] { OrdinalDayOfMonth.Third, DayOfWeek.Monday, 9, 30 }, new object[] { reopened.OrdinalDayOfMonth, reopened.DayOfWeek, reopened.StartHour, reopened.StartMinute });
        }

        [Fact]
        public void WeeklyPageReadsASingleDayBack()
        {
            Assert.True(new CronExpressionWindowModel("0 0 7 ? * 3").Weekly.OnTuesday);
        }

        [Fact]
        public void DailyPageRunsOnWeekdaysOnlyAndReadsThatBack()
        {
            var window = new CronExpressionWindowModel(null);
            window.Daily.StartHour = 8;
            window.Daily.EveryWeekDay = true;

            Assert.Equal("0 0 8 ? * 2-6", window.Scheduling);
            Assert.All(window.NextDates, d => Assert.DoesNotContain(d.DayOfWeek, new[] { DayOfWeek.Saturday, DayOfWeek.Sunday }));
            Assert.True(new CronExpressionWindowModel(window.Scheduling).Daily.EveryWeekDay);
        }

        [Fact]
        public void WeeklyPageWithoutDaysRunsDailyAndListsDays()
        {
            var window = new CronExpressionWindowModel(null);
            window.Weekly.StartHour = 7;

            Assert.Equal("0 0 7 ? * *", window.Scheduling);
            Assert.Equal(5, window.NextDates.Count);
            window.Weekly.OnMonday = true;
            window.Weekly.OnFriday = true;
            Assert.Equal("0 0 7 ? * 2,6", window.Scheduling);
            Assert.Equal("At 07:00, only on Monday and Friday", window.Description);
            Assert.All(window.NextDates, d => Assert.Contains(d.DayOfWeek, new[] { DayOfWeek.Monday, DayOfWeek.Friday }));
        }
    }
}
