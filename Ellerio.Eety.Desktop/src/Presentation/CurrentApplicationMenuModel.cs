using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;

using Microsoft.Practices.Prism.Commands;

using Framework.Application.Infrastructure;
using Framework.Interactivity;
using Framework.Presentation;

using Inject.Modules.Infrastructure;

namespace Ellerio.Eety.Desktop.Presentation
{
  /// <summary>
  /// Define current application window menu items and actions.
  /// </summary>
  public class CurrentApplicationMenuModel : RibbonApplicationMenuModel, ICurrentApplicationMenuModel
  {
    #region Data

    /// <summary>
    /// Current application context.
    /// </summary>
    private readonly ICurrentApplicationContext _Context;
    #endregion Data

    #region Properties

    public ICurrentApplicationContext Context { get { return _Context; } }

    #region Commands

    /// <summary>
    /// Save and Save As share CanSaveCommand. Their enabled state changes only when something
    /// outside this class asks for a re-query.
    /// </summary>
    public ICommand NewCommand { get { return _NewCommand; } }
    public ICommand OpenCommand { get { return _OpenCommand; } }
    public ICommand SaveCommand { get { return _SaveCommand; } }
    public ICommand SaveAsCommand { get { return _SaveAsCommand; } }

    /// <summary>
    /// The recent files, newest first, that the menu offers to open through OpenCommand.
    /// </summary>
    public IEnumerable<string> RecentFiles
    {
      get { return Context.Settings.RecentFiles.Cast<RecentFileElement>().Select(f => f.Path).Reverse().ToList(); }
    }

    /// <summary>
    /// File -> New.
    /// </summary>
    private readonly DelegateCommand<object> _NewCommand;
    /// <summary>
    /// File -> Open.
    /// </summary>
    private readonly DelegateCommand<object> _OpenCommand;
    /// <summary>
    /// File -> Save.
    /// </summary>
    private readonly DelegateCommand<object> _SaveCommand;
    /// <summary>
    /// File -> Save As.
    /// </summary>
    private readonly DelegateCommand<object> _SaveAsCommand;
    #endregion Commands
    #endregion Properties

    #region Ctors

    public CurrentApplicationMenuModel(ICurrentApplicationContext context)
    {
      _NewCommand = new DelegateCommand<object>(OnNewCommand);
      _OpenCommand = new DelegateCommand<object>(OnOpenCommand);
      _SaveCommand = new DelegateCommand<object>(OnSaveCommand, CanSaveCommand);
      _SaveAsCommand = new DelegateCommand<object>(OnSaveAsCommand, CanSaveCommand);
      // The context is assigned after the commands are created. That is fine only because
      // CanSaveCommand is not evaluated before the constructor returns.
      _Context = context;

      BuildCommands(Commands);
    }

    private void BuildCommands(RibbonCommandItemCollection items)
    {
      items.Add(new RibbonCommandItem("New", null, null, "", "Create a new solution.", NewCommand));
      items.Add(new RibbonCommandItem("Open", null, null, "", "Open an existing solution.", OpenCommand));
      items.Add(new RibbonCommandItem("Save", null, null, "", "Save the current solution.", SaveCommand));
      items.Add(new RibbonCommandItem("Save As", null, null, "", "Save the current resolution under another name.", SaveAsCommand));
    }
    #endregion Ctors

    #region Methods

    /// <summary>
    /// Asked after a file is loaded, when the recent files have changed too.
    /// </summary>
    public override void UpdateCommandExecutionStatus()
    {
      base.UpdateCommandExecutionStatus();

      RaisePropertyChanged(() => RecentFiles);
    }

    private void OnNewCommand(object parameter)
    {
      OnNewOrOpenCommand(isNew: true);
    }

    private void OnOpenCommand(object parameter)
    {
      // A null parameter shows the file dialog. Otherwise the parameter is treated as a path, and
      // a path that does not exist is ignored.
      if (parameter == null)
      {
        OnNewOrOpenCommand(isNew: false);
      }
      else
      {
        string path = parameter.ToString();

        if (File.Exists(path))
          OpenFile(path, false);
      }
    }

    private void OnSaveCommand(object parameter)
    {
      OnSaveCommand();
    }

    private void OnSaveAsCommand(object parameter)
    {
      OnSaveAsCommand();
    }

    private bool CanSaveCommand(object parameter)
    {
      // Save and Save As are both enabled only while the context reports that it can save.
      return Context.CanSave;
    }

    private void OnNewOrOpenCommand(bool isNew)
    {
      // Open file.
      OpenFileDialog dlg = new OpenFileDialog();

      // Setup initial directory.
      if (Context.Settings.RestoreWorkspaceLocation)
        dlg.InitialDirectory = Context.Settings.WorkspaceLocation;

      // Set filter for file extension and default file extension.
      IFileDialogParams dlgParams = new ModuleFileDialogParams(FileRequestType.New);
      dlg.DefaultExt = dlgParams.DefaultExt;
      dlg.Filter = dlgParams.Filters;

      // For New, the chosen file does not have to exist, because the open dialog is also used to
      // pick the new file's name.
      dlg.CheckFileExists = !isNew;

      if (isNew)
        dlg.Title = Properties.Resources.NewFile;

      // Display OpenFileDialog by calling ShowDialog method.
      bool? result = dlg.ShowDialog();

      // Get document.
      if (result == true)
        OpenFile(dlg.FileName, isNew);
    }

    private void OnSaveCommand()
    {
      Context.SaveCurrentFile();
    }

    private void OnSaveAsCommand()
    {
      SaveFileDialog dlg = new SaveFileDialog();

      // Set filter for file extension and default file extension.
      IFileDialogParams dlgParams = new ModuleFileDialogParams(FileRequestType.New);
      dlg.DefaultExt = dlgParams.DefaultExt;
      dlg.Filter = dlgParams.Filters;

      // Display SaveFileDialog by calling ShowDialog method.
      bool? result = dlg.ShowDialog();

      // Get document.
      if (result == true)
        Context.SaveAsCurrentFile(dlg.FileName);
    }

    private void OpenFile(string filePath, bool isNew)
    {
      Context.LoadCurrentFile(filePath, isNew);
    }
    #endregion Methods
  }
}
