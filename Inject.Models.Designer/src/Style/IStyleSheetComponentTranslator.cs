/*
 * Turns a style sheet component of type T into a style of type F.
 */
namespace Inject.Models.Designer.Style
{
    public interface IStyleSheetComponentTranslator<T,F>
        where T : IStyleSheetComponent
    {
        F ToStyle(T component);
    }
}
