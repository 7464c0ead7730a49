/*
 * Tab model whose only member is its home ribbon group.
 */
using Framework.Presentation;

namespace Ellerio.Eety.Desktop.Presentation
{
    public interface IHomeRibbonTabModel
    {
        IHomeRibbonGroupModel Group { get; }
    }
}
