/*
 * Backs the main window. It exposes the title, icon, ribbon and application context, two commands,
 * and the visibility of the right flyout and the bottom workspace. The constructor subscribes on
 * the context's event aggregator to view requests, which make the hidden workspace visible. It
 * also subscribes to file requests, which go to a file service chosen by the request's format. A
 * successful New or Open records the file as current, closes any open view, shows the service's
 * view and refreshes the application menu. Settings with no workspace folder get a default one.
 */
using System;
using System.Windows;
using System.Windows.Input;

using Framework;
using Framework.Application.Infrastructure;
using Framework.Events;
using Framework.Interactivity;
using Framework.Presentation;

using Microsoft.Practices.Prism.Commands;
using Unity;

using Inject.Modules.Infrastructure;
using Inject.Runtime;

namespace Ellerio.Eety.Desktop.Presentation
{
  public class ApplicationShellModel : Framework.Presentation.ViewModel, IApplicationShellModel, IShellModel<ICurrentApplicationContext>
  {
    #region Data

    /// <summary>
    /// Ribbon.
    /// </summary>
    private readonly IRibbonViewModel _Ribbon;
    /// <summary>
    /// Current Application context.
    /// </summary>
    private readonly ICurrentApplicationContext _Context;

    /// <summary>
    /// Close command.
    /// </summary>
    private readonly DelegateCommand<object> _ClosingCommand;
    /// <summary>
    /// Right pane command.
    /// </summary>
    private readonly DelegateCommand<object> _RightPaneCommand;

    /// <summary>
    /// Show right flyout view.
    /// </summary>
    private bool _IsOpenRightFlyout;
    /// <summary>
    /// Bottom worksapce visibility.
    /// </summary>
    private Visibility _WorkspaceVisibility;

    // Subscriptions.
    private readonly ViewRequestEventSubscription<Type> _ViewRequest;
    private readonly FileRequestEventSubscription _FileRequestSubscription;
    #endregion Data

    #region Properties

    #region IApplicationShellModel Members

    public string Title
    {
      get { return Properties.Resources.ApplicationTitle; }
    }

    public string IconPackUri
    {
      get { return "/Eety.Desktop;component/Assets/Images/Eety.Desktop_16x16.png"; }
    }

    public IRibbonViewModel Ribbon
    {
      get { return _Ribbon; }
    }

    public ICurrentApplicationContext Context
    {
      get { return _Context; }
    }

    public ICommand ClosingCommand
    {
      get { return _ClosingCommand; }
    }

    public ICommand RightPaneCommand
    {
      get { return _RightPaneCommand; }
    }

    public bool IsOpenRightFlyout
    {
      get { return _IsOpenRightFlyout; }
      set
      {
        // Assigning the same value does nothing, so bindings are notified only on a real change.
        // WorkspaceVisibility follows the same rule.
        if (_IsOpenRightFlyout != value)
        {
          _IsOpenRightFlyout = value;

          RaisePropertyChanged(() => IsOpenRightFlyout);
        }
      }
    }

    public Visibility WorkspaceVisibility
    {
      get { return _WorkspaceVisibility; }
      set
      {
        if (_WorkspaceVisibility != value)
        {
          _WorkspaceVisibility = value;

          RaisePropertyChanged(() => WorkspaceVisibility);
        }
      }
    }
    #endregion IApplicationShellModel Members

    private ViewRequestEventSubscription<Type> ViewRequest
    {
      get { return _ViewRequest; }
    }

    private FileRequestEventSubscription FileRequestSubscription
    {
      get { return _FileRequestSubscription; }
    }
    #endregion Properties

    #region Ctors

    public ApplicationShellModel(
      ICurrentApplicationContext context,
      IRibbonViewModel ribbon)
    {
      _Ribbon = ribbon;
      _Context = context;

      // The default value of Visibility is Visible, so this first assignment is a real change and
      // raises a notification. The workspace stays hidden until the first view request arrives.
      WorkspaceVisibility = Visibility.Hidden; // Hide Shell.

      // Build basic commands.
      _ClosingCommand = new DelegateCommand<object>(OnClosing, CanClosing);
      _RightPaneCommand = new DelegateCommand<object>(OnShowRightPane, CanShowRightPane);

      // Subscribe to view request.
      _ViewRequest = new ViewRequestEventSubscription<Type>(context.EventAggregator);
      // Subscribes on the context's event aggregator, so view requests published there reach
      // OnViewRequest.
      _ViewRequest.Subscribe(r => OnViewRequest(r));

      // Subscrib to file request.
      _FileRequestSubscription = new FileRequestEventSubscription(context.EventAggregator);
      _FileRequestSubscription.Subscribe(f => OnFileAction(f));

      // Initialize application settings.
      InitializeSettings();
    }

    private void InitializeSettings()
    {
      var settings = Context.Settings;

      // When there is no settings object, no default is applied. An empty WorkspaceLocation
      // becomes the user's documents folder combined with the default directory name from
      // resources; a non-empty one is kept.
      if (settings != null)
      {
        // Setup default workspace location.
        if (string.IsNullOrEmpty(settings.WorkspaceLocation))
          settings.WorkspaceLocation = System.IO.Path.Combine(Framework.Application.Infrastructure.SystemFolder
            .GetFolderPath(Framework.Application.Infrastructure.SystemFolder.SpecialFolder.UserDocuments),
            Properties.Resources.WorspaceDefaultDirectory);
      }
    }
    #endregion Ctors

    #region Methods

    private void OnShowRightPane(object var)
    {
      // Inverse flyout visibility.
      IsOpenRightFlyout = !IsOpenRightFlyout;
    }

    /// <summary>
    /// Reports the command executable only while the flyout is closed.
    /// </summary>
    private bool CanShowRightPane(object var)
    {
      return !IsOpenRightFlyout;
    }

    private void OnClosing(object var)
    {
      // Closing is handed to the application context. CanClosing always allows it.
      Context.OnClosing();
    }

    private bool CanClosing(object var)
    {
      return true;
    }

    /// <summary>
    /// Any view request makes the workspace visible, including the Close request published after a
    /// load, because the request content is not inspected.
    /// </summary>
    private void OnViewRequest(IViewRequest<Type> request)
    {
      // Show bottom view.
      if (WorkspaceVisibility != System.Windows.Visibility.Visible)
        WorkspaceVisibility = System.Windows.Visibility.Visible;
    }

    /// <summary>
    /// File Loaded.
    /// </summary>
    private void OnFileAction(FileRequest file)
    {
      try
      {
        // The wait cursor covers the whole save or load. The finally block restores the default
        // cursor even when the service throws.
        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

        // Save and SaveAs lead to saving, and New and Open to loading. Any other request type does
        // nothing.
        if (file.Request == FileRequestType.Save || file.Request == FileRequestType.SaveAs)
        {
          OnSaveAction(file);
        }
        else if (file.Request == FileRequestType.New || file.Request == FileRequestType.Open)
        {
          OnLoadAction(file);
        }
      }
      catch (Exception e)
      {
        // Errors from the file service are shown here, so they never reach the application's
        // unhandled-exception handlers.
        MessageBox.Show(e.Message, Properties.Resources.ApplicationTitle,
          MessageBoxButton.OK, MessageBoxImage.Error);
      }
      finally
      {
        System.Windows.Input.Mouse.OverrideCursor = null;
      }
    }

    private void OnSaveAction(FileRequest file)
    {
      // When the factory returns no service for the format, nothing is saved.
      IFileService fileService = FileServiceFactory.CreateByFormatType(file.Type);

      if (fileService != null)
        fileService.Save(file.Path);
    }

    private void OnLoadAction(FileRequest file)
    {
      IFileService fileService = FileServiceFactory.CreateByFormatType(file.Type);

      if (fileService != null)
      {
        // Captured before New or Load replaces the solution, so its application, manifest, model
        // and theme can be copied back if the load fails.
        var previous = SolutionLocator.Resolve();

        // Work goes on only when TryResolve succeeds for CurrentObjectContext; otherwise the
        // request ends here with no message.
        if (Context.Container.Resolve<ISingletonContainer>().TryResolve<CurrentObjectContext>(false))
        {
          // New requests go to fileService.New and Open requests to Load. Either call returns
          // whether it succeeded.
          bool logicalResponse = file.Request == FileRequestType.New ?
            fileService.New(file.Path) : fileService.Load(file.Path);

          if (logicalResponse)
          {
            // The file becomes current (and recent) once it is loaded.
            Context.Settings.CurrentFile = file.Path;

            // Close view if visible.
            Context.EventAggregator.GetEvent<ViewRequestEvent<Type>>()
            .Publish(new ViewRequest<Type>(null, null, ViewRequestType.Close));

            // Show workspace view.
            Context.EventAggregator.GetEvent<ViewRequestEvent<Type>>()
              .Publish(new ViewRequest<Type>(fileService.Dispatch, null));

            // Makes the application menu run its base status update and re-raise its RecentFiles
            // list.
            Ribbon.ApplicationMenu.UpdateCommandExecutionStatus();
          }
          // A file that fails to load leaves the solution as it was: a new context over its parts.
          else if (Context.Container.Resolve<ISingletonContainer>().TryResolve<CurrentObjectContext>(false))
          {
            // This is the solution of the freshly resolved context. The four assignments copy the
            // parts captured in previous into it.
            var solution = SolutionLocator.Resolve();
            solution.Application = previous.Application;
            solution.Manifest = previous.Manifest;
            solution.Model = previous.Model;
            solution.Theme = previous.Theme;
          }
        }
      }
    }
    #endregion Methods
  }
}
