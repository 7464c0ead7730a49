/*
 * Style sheet component that adds WPF font family, size, stretch, style and weight, plus a link
 * back to the ControlStyle it belongs to.
 */
using System.Windows;

namespace Inject.Models.Designer.Style
{
    public interface IControlStyleComponent : IStyleSheetComponent
    {
        System.Windows.Media.FontFamily FontFamily { get; set; }
        double FontSize { get; set; }
        System.Windows.FontStretch FontStretch { get; set; }
        System.Windows.FontStyle FontStyle { get; set; }
        System.Windows.FontWeight FontWeight { get; set; }

        /// <summary>
        /// Gets the control for the style
        /// </summary>
        ControlStyle Control { get; }
    }
}
