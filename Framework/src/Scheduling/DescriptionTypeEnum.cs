/*
 * Lists description kinds: full, time of day, and single fields from seconds to year.
 */
namespace Framework.Scheduling
{
    public enum DescriptionTypeEnum
    {
        FULL,
        TIMEOFDAY,
        SECONDS,
        MINUTES,
        HOURS,
        DAYOFWEEK,
        MONTH,
        DAYOFMONTH,
        YEAR
    }
}
