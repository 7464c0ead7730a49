using System;
using Framework.Scheduling;
using Xunit;

namespace Eety.Tests.Scheduling
{
    public class CronExpressionTests
    {
        private static DateTime Utc(int month, int day, int hour, int minute, int second = 0)
        {
            return new DateTime(2024, month, day, hour, minute, second, DateTimeKind.Local).ToUniversalTime();
        }

        [Fact]
        public void SchedulesFromTheScheduleEditorAreMatchedInLocalTime()
        {
            var minutes = new CronExpression("0 0/15 * 1/1 * ?");
            Assert.True(minutes.IsSatisfiedBy(Utc(1, 8, 10, 30)));
            Assert.False(minutes.IsSatisfiedBy(Utc(1, 8, 10, 31)));
            Assert.False(minutes.IsSatisfiedBy(Utc(1, 8, 10, 30, 5)));

            var weekdays = new CronExpression("0 15 8 ? * 2-6");
            Assert.True(weekdays.IsSatisfiedBy(Utc(1, 8, 8, 15)));
            Assert.False(weekdays.IsSatisfiedBy(Utc(1, 7, 8, 15)));

            var lastDayEveryOtherMonth = new CronExpression("0 0 9 L 1/2 ?");
            Assert.True(lastDayEveryOtherMonth.IsSatisfiedBy(Utc(3, 31, 9, 0)));
            Assert.False(lastDayEveryOtherMonth.IsSatisfiedBy(Utc(3, 30, 9, 0)));
            Assert.False(lastDayEveryOtherMonth.IsSatisfiedBy(Utc(2, 29, 9, 0)));

            var secondFriday = new CronExpression("0 0 9 ? * 6#2 2024");
            Assert.True(secondFriday.IsSatisfiedBy(Utc(1, 12, 9, 0)));
            Assert.False(secondFriday.IsSatisfiedBy(Utc(1, 5, 9, 0)));
            Assert.Equal(Utc(2, 9, 9, 0), secondFriday.GetNextValidTimeAfter(Utc(1, 12, 9, 0)));

            Assert.ThrowsAny<FormatException>(() => new CronExpression("0 0 25 * * ?"));
        }
    }
}
