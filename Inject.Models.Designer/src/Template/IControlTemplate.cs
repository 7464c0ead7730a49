/*
 * Template component that adds background and foreground brushes.
 */
namespace Inject.Models.Designer.Template
{
    public interface IControlTemplate : ITemplateComponent
    {
        Brush Background { get; set; }
        Brush Foreground { get; set; }
    }
}
