using System;
using Framework.Enumerators;
using Xunit;

namespace Eety.Tests.Framework
{
    public class DateEnumeratorTests
    {
        [Fact]
        public void ARangeWithinOneYearGivesItsFirstDateBothWays()
        {
            DateTime start = new DateTime(2020, 3, 1), end = new DateTime(2020, 9, 1);
            var forward = new YearEnumerator(start, end);
            Assert.True(forward.MoveNext());
            Assert.Equal(start, forward.Current);
            Assert.False(forward.MoveNext());

            var backward = new YearEnumerator(start, end, true);
            Assert.True(backward.MovePrev());
            Assert.Equal(end, backward.Current);
            Assert.False(backward.MovePrev());
        }
    }
}
