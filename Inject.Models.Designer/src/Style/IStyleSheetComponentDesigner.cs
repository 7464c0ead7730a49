/*
 * Produces an output of type F for a style sheet component of type T.
 */
namespace Inject.Models.Designer.Style
{
    public interface IStyleSheetComponentDesigner<T,F>
        where T : IStyleSheetComponent
    {
        F ToElement();
    }
}
