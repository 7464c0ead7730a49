/*
 * Comparison operators, each carrying its symbol as a Description, such as = for Equal and <> for
 * NotEqual.
 */
namespace Inject.Models
{
    using System.ComponentModel;

    public enum OperatorType
    {
        [Description("=")]
        Equal,

        [Description("<>")]
        NotEqual,

        [Description(">")]
        GreaterThan,

        [Description(">=")]
        GreaterThanOrEqual,

        [Description("<")]
        LesserThan,

        [Description("<=")]
        LesserThanOrEqual
    }
}
