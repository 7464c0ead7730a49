/*
 * Shares its name with System.ValueType, so references may need qualifying.
 */
namespace Inject.Models
{
    public enum ValueType
    {
        Scalar,

        Array,

        Value,

        Variable,

        Constant
    }
}
