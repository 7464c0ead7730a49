/*
 * Ribbon tab for the right pane region that holds one Application group and exposes it typed as
 * IHomeRibbonGroupModel.
 */
using Framework.Application.Infrastructure;
using Framework.Presentation;
using Framework.Interactivity;

using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;

using Inject.Modules.Infrastructure.Presentation;

namespace Ellerio.Eety.Desktop.Presentation
{
  public class HomeRibbonTabModel : RibbonTabModel, IHomeRibbonTabModel
  {
    #region Properties

    public IHomeRibbonGroupModel Group
    {
      // Reads the group passed to the base constructor, which is expected at index 0 of _Groups.
      get { return _Groups[0] as IHomeRibbonGroupModel; }
    }
    #endregion Properties

    #region Ctors

    public HomeRibbonTabModel()
      : base(new HomeRibbonGroupModel(), "ShellRightPaneRegion")
    { }
    #endregion Ctors
  }
}
