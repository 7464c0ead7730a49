/*
 * Yields random dates by adding to the stored start a random whole number of days that is smaller
 * than the days from that start to today.
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// DateTime类型随机器
    /// </summary>
    public class DateTimeRandomizer : Randomizer<DateTime>
    {
        private readonly DateTime _Start;
        private DateTime Start { get { return _Start; } }

        /// <summary>
        /// 初始化<see cref="DateTimeRandomizer"/>实例
        /// </summary>
        /// <param name="start">起始日期</param>
        public DateTimeRandomizer(DateTime start)
        {
            _Start = start;
        }

        protected override DateTime GetValue() { return Random.NextDate(Start); }
    }
}
