/*
 * Produces an output of type F for a template component of type T.
 */
namespace Inject.Models.Designer.Template
{
    public interface ITemplateComponentDesigner<T,F>
        where T : ITemplateComponent
    {
        F ToElement();
    }
}
