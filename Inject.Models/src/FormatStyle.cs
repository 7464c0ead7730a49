/*
 * Display formatting styles, with Default as the zero value.
 */
namespace Inject.Models
{
    public enum FormatStyle
    {
        Default,

        Currency,

        Number,

        Percent,

        Date
    }
}
