/*
 * Ordinals first to fourth, numbered one to four.
 */
namespace Framework.Scheduling
{
    public enum OrdinalDayOfMonth
    {
        First = 1,
        Second = 2,
        Third = 3,
        Fourth = 4
    }
}
