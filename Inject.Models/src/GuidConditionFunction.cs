/*
 * Guid functions available to conditions: New or Empty.
 */
namespace Inject.Models
{
    public enum GuidConditionFunction
    {
        New,

        Empty
    }
}
