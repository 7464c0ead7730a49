/*
 * Defines the ribbon's Application group with four commands: Home, Settings, Windows and Help.
 * Each command publishes a view request carrying a view-model interface type on the event
 * aggregator taken from the service locator. A subscriber such as the shell model then makes the
 * workspace visible. The typed properties read the commands back by position, so they depend on
 * the order in which Build adds them.
 */
using Ellerio.Eety.Desktop.Properties;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Regions;
using Framework.Presentation;
using Framework.Interactivity;
using Framework.Application.Infrastructure;
using Framework.Events;

using Inject.Modules.Infrastructure.Presentation;

namespace Ellerio.Eety.Desktop.Presentation
{
  /// <summary>
  /// Home group view model.
  /// </summary>
  public class HomeRibbonGroupModel : RibbonGroupModel, IHomeRibbonGroupModel
  {
    #region Data

    private readonly IEventAggregator _EventAggregator;
    #endregion Data

    #region Properties

    #region IHomeRibbonGroupModel members

    public RibbonCommandItem HomeCommand
    {
      // Index 0 is Home because Build adds it first. Indexes 1 to 3 follow the same order:
      // Settings, Windows, Help.
      get { return Commands[0] as RibbonCommandItem; }
    }

    public RibbonCommandItem SettingsCommand
    {
      get { return Commands[1] as RibbonCommandItem; }
    }

    public RibbonCommandItem WindowsCommand
    {
      get { return Commands[2] as RibbonCommandItem; }
    }

    public RibbonCommandItem HelpCommand
    {
      get { return Commands[3] as RibbonCommandItem; }
    }
    #endregion IHomeRibbonGroupModel members

    private IEventAggregator EventAggregator
    {
      get { return _EventAggregator; }
    }
    #endregion Properties

    #region Ctors

    public HomeRibbonGroupModel()
      : base("Application", true)
    {
      // Comes from the global service locator, so the group can only be built after the
      // bootstrapper has set the locator up.
      _EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

      Build();
    }

    private void Build()
    {
      Commands.Add(new RibbonCommandItem("Home", null, null, "", "Home",
        new DelegateCommand<object>(OnHomeCommand)));
      Commands.Add(new RibbonCommandItem("Settings", null, null, "", "Settings",
        new DelegateCommand<object>(OnSettingsCommand)));
      Commands.Add(new RibbonCommandItem("Windows", null, null, "", "Windows",
        new DelegateCommand<object>(OnWindowsCommand)));
      Commands.Add(new RibbonCommandItem("Help", null, null, "", "Help",
        new DelegateCommand<object>(OnHelpCommand)));
    }
    #endregion Ctors

    #region Methods

    private void OnHomeCommand(object parameter)
    {
      // The type names which view model to show. The second argument is left null.
      EventAggregator.GetEvent<ViewRequestEvent<System.Type>>()
          .Publish(new ViewRequest<System.Type>(typeof(IHomeViewModel), null));
    }

    private void OnSettingsCommand(object parameter)
    {
      EventAggregator.GetEvent<ViewRequestEvent<System.Type>>()
          .Publish(new ViewRequest<System.Type>(typeof(IApplicationSettingsViewModel), null));
    }

    private void OnWindowsCommand(object parameter)
    {
      EventAggregator.GetEvent<ViewRequestEvent<System.Type>>()
          .Publish(new ViewRequest<System.Type>(typeof(IWindowsViewModel), null));
    }

    private void OnHelpCommand(object parameter)
    {
      EventAggregator.GetEvent<ViewRequestEvent<System.Type>>()
          .Publish(new ViewRequest<System.Type>(typeof(IHelpViewModel), null));
    }
    #endregion Methods
  }
}
