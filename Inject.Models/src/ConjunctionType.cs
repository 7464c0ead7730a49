/*
 * Conjunction choices; only None carries a Description attribute.
 */
using System.ComponentModel;

namespace Inject.Models
{
    public enum ConjunctionType
    {
        [Description("")]
        None,

        And,

        Or
    }
}
