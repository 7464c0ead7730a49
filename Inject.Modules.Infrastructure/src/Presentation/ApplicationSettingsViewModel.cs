/*
 * Edits the current application settings as an item view model. Committing saves the application
 * configuration, and any exception is shown in an error message box rather than propagated.
 */
using Framework;
using Framework.Application;
using Framework.Presentation;
using System.Windows;

namespace Inject.Modules.Infrastructure.Presentation
{
  using System;

  public class ApplicationSettingsViewModel: ItemViewModel<CurrentApplicationSettings>, IApplicationSettingsViewModel
  {
    readonly CurrentApplicationContext _Context;
    protected CurrentApplicationContext Context { get { return _Context; } }

    public ApplicationSettingsViewModel(ICurrentApplicationContext context)
      :base(context.Settings)
    {
      // Context is null unless the given context is a CurrentApplicationContext.
      _Context=context as CurrentApplicationContext;
    }

    protected override void OnCommit(object var)
    {
      try
      {
        // Context comes from casting the constructor argument, so the save goes through the
        // configuration of that concrete context.
        Context.Configuration.Save();
      }
      catch(Exception ex)
      {
        // Only the exception message is shown, without the stack trace or inner exceptions.
        string message=string.Format("Expection occured :" + Environment.NewLine + "{0}",
          ex.Message);
        MessageBox.Show(message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
      }
    }
  }
}
