/*
 * Shared shape of style sheet components on top of IComponentDescriptor: a default flag, height
 * and width, background and foreground brushes, border brush and thickness, and WPF horizontal and
 * vertical alignment.
 */
using System.Windows;

namespace Inject.Models.Designer.Style
{
    public interface IStyleSheetComponent : IComponentDescriptor
    {
        bool IsDefault { get; set; }

        double Height { get; set; }
        double Width { get; set; }

        // Basic styling
        Brush Background { get; set; }
        Brush Foreground { get; set; }

        // Border
        Brush BorderBrush { get; set; }
        Thickness BorderThickness { get; set; }

        // Alignment
        HorizontalAlignment HorizontalAlignment { get; set; }
        VerticalAlignment VerticalAlignment { get; set; }
    }
}
