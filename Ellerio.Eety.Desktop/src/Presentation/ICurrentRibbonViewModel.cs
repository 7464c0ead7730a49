/*
 * Ribbon view model contract that adds a help command item to the ribbon.
 */
using Framework.Interactivity;
using Framework.Presentation;

namespace Ellerio.Eety.Desktop.Presentation
{
    public interface ICurrentRibbonViewModel : IViewModel, IRibbonViewModel
    {
        RibbonCommandItem HelpCommand { get; }
    }
}
