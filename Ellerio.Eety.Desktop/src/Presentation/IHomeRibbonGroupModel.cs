/*
 * Home ribbon group model that also serves as a ribbon application menu model, exposing home,
 * settings, windows and help command items.
 */
using Framework.Presentation;
using Framework.Interactivity;

namespace Ellerio.Eety.Desktop.Presentation
{
    public interface IHomeRibbonGroupModel : IViewModel, IRibbonGroupModel, IRibbonApplicationMenuModel
    {
        RibbonCommandItem HomeCommand { get; }

        RibbonCommandItem SettingsCommand { get; }

        RibbonCommandItem WindowsCommand { get; }

        RibbonCommandItem HelpCommand { get; }
    }
}
