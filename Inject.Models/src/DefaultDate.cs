/*
 * Preset dates: the first and last day of year, semester, quarter, month and week, plus Today,
 * Tomorrow and Yesterday.
 */
namespace Inject.Models
{
    public enum DefaultDate
    {
        FirstDayOfYear,

        LastDayOfYear,

        FirstDayOfSemester,

        LastDayOfSemester,

        FirstDayOfQuarter,

        LastDayOfQuarter,

        FirstDayOfMonth,

        LastDayOfMonth,

        FirstDayOfWeek,

        LastDayOfWeek,

        Today,

        Tomorrow,

        Yesterday
    }
}
