/*
 * Turns a template component of type T into an output of type F.
 */
namespace Inject.Models.Designer.Template
{
    public interface ITemplateComponentTranslator<T,F>
        where T : ITemplateComponent
    {
        F ToStyle(T component);
    }
}
