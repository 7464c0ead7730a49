/*
 * View model for the main ribbon. It places the application menu in the shell ribbon region, keeps
 * a separate F1 help item, and adds the home tab, whose group HomeMenu returns.
 */
using Inject.Modules.Infrastructure.Presentation;

using Framework.Application.Infrastructure;
using Framework.Presentation;
using Framework.Interactivity;

using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;

namespace Ellerio.Eety.Desktop.Presentation
{
  public class CurrentRibbonViewModel : RibbonViewModel, ICurrentRibbonViewModel
  {
    #region Data

    private readonly RibbonCommandItem _HelpCommand;
    #endregion Data

    #region Properties

    public RibbonCommandItem HelpCommand
    {
      get { return _HelpCommand; }
    }

    public IHomeRibbonGroupModel HomeMenu
    {
      // Index 0 must hold the HomeRibbonTabModel that the constructor adds, or the cast yields
      // null.
      get { return (_Tabs[0] as HomeRibbonTabModel).Group; }
    }
    #endregion Properties

    #region Ctors

    public CurrentRibbonViewModel(IRibbonApplicationMenuModel applicationMenu)
      : base(applicationMenu, "ShellRibbonRegion")
    {
      // The F1 item is kept in its own field rather than added to the tab collection.
      _HelpCommand = new RibbonCommandItem("Help", null, null, "F1", "Help (F1)",
        new DelegateCommand<object>(OnHelpCommand));

      Add(new HomeRibbonTabModel());
    }
    #endregion Ctors

    #region Methods

    private void OnHelpCommand(object parameter)
    {
    }
    #endregion Methods
  }
}
