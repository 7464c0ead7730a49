using System.ComponentModel;

namespace Inject.Models.Designer.Style
{
    /// <summary>
    /// Top-level control style that is linked to its style sheet.
    /// </summary>
    public interface IControlStyle : IStyleSheetComponent
    {
        /// <summary>
        /// Gets or sets the parent style sheet
        /// </summary>
        StyleSheet StyleSheet { get; set; }
    }
}
