/*
 * Converts a control style into an output of type F.
 */
namespace Inject.Models.Designer.Style
{
    public interface IControlStyleDesigner<F>
    {
        F Translate(IControlStyle style);
    }
}
