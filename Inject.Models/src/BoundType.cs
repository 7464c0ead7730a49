/*
 * Tells whether a bound is the lower or the upper end.
 */
namespace Inject.Models
{
    public enum BoundType
    {
        Lower,

        Upper
    }
}
