/*
 * Converts a whole Template into an output of type F.
 */
namespace Inject.Models.Designer.Template
{
    public interface ITemplateDesigner<F>
    {
        F Translate(Template template);
    }
}
