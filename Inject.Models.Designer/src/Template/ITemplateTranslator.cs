/*
 * Writes a Template into an existing container of type TContainer.
 */
namespace Inject.Models.Designer.Template
{
    public interface ITemplateTranslator<TContainer>
    {
        void Translate(TContainer container, Template template);
    }
}
