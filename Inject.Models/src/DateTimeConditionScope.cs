/*
 * Date condition scopes from Year down to Hour; unlike DateScope, adds Semester and Quarter.
 */
namespace Inject.Models
{

    public enum DateTimeConditionScope
    {
        Year,

        Semester,

        Quarter,

        Month,

        Week,

        Day,

        Hour
    }
}
