/*
 * Date functions available to conditions: Today, Start and End.
 */
namespace Inject.Models
{
    public enum DateTimeConditionFunction
    {
        Today,

        Start,

        End
    }
}
