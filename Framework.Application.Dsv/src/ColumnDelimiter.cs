using System.ComponentModel;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Field separator of a DSV file; the description is the separator text.
    /// </summary>
    public enum ColumnDelimiter
    {
        [Description(",")]
        Comma,
        [Description(";")]
        Semicolon,
        [Description("Tab")]
        Tab,
        [Description("|")]
        Pipe
    }
}
