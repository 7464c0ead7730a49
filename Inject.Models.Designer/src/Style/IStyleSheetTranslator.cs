using System.Linq;

namespace Inject.Models.Designer.Style
{
    /// <summary>
    /// Defines an interface for translating to and from a style sheet component
    /// </summary>
    public interface IStyleSheetTranslator<TContainer>
    {
        /// <summary>
        /// Applies the style sheet to the given container.
        /// </summary>
        void Translate(TContainer container, StyleSheet style);
    }
}
