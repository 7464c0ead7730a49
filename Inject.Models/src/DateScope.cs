/*
 * Date units, ordered from largest (Year, 0) to smallest (Millisecond, 7).
 */
namespace Inject.Models
{
    public enum DateScope
    {
        Year,

        Month,

        Week,

        Day,

        Hour,

        Minute,

        Second,

        Millisecond
    }
}
