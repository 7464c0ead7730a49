/*
 * Base contract for template components on top of IComponentDescriptor: an identifier, height and
 * width, and WPF horizontal and vertical alignment.
 */
using System.ComponentModel;

namespace Inject.Models.Designer.Template
{
    public interface ITemplateComponent : IComponentDescriptor
    {
        // Identifier
        string Identifier { get; set; }

        // Dimensions
        double Height { get; set; }
        double Width { get; set; }

        // Alignment
        System.Windows.HorizontalAlignment HorizontalAlignment { get; set; }
        System.Windows.VerticalAlignment VerticalAlignment { get; set; }
    }
}
