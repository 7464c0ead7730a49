using System;

namespace Framework.Scheduling
{
    /// <summary>
    /// A cron schedule (second minute hour day-of-month month day-of-week [year]) whose fields are
    /// local wall-clock times, asked with and answering UTC dates. Hands on to Quartz's
    /// CronExpression.
    /// </summary>
    public class CronExpression
    {
        private readonly Quartz.CronExpression _Expression;

        public CronExpression(string expression)
        {
            _Expression = new Quartz.CronExpression(expression);
        }

        public bool IsSatisfiedBy(DateTime dateUtc)
        {
            return _Expression.IsSatisfiedBy(ToOffset(dateUtc));
        }

        public DateTime? GetNextValidTimeAfter(DateTime dateUtc)
        {
            DateTimeOffset? next = _Expression.GetNextValidTimeAfter(ToOffset(dateUtc));
            return next.HasValue ? next.Value.UtcDateTime : (DateTime?)null;
        }

        private static DateTimeOffset ToOffset(DateTime dateUtc)
        {
            return new DateTimeOffset(DateTime.SpecifyKind(dateUtc, DateTimeKind.Utc));
        }
    }
}
