/*
 * Builds a container of type TContainer from a whole Theme.
 */
namespace Inject.Models.Designer.Style
{
    public interface IThemeTranslator<TContainer>
    {
        TContainer Translate(Theme theme);
    }
}
