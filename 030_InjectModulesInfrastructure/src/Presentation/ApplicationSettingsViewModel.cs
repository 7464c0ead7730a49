using Framework;
using Framework.Application;
using Framework.Presentation;
using System.Windows;

namespace Inject.Modules.Infrastructure.Presentation
{
  using System;

  public class ApplicationSettingsViewModel: ItemViewModel<CurrentApplicationSettings>, IApplicationSettingsViewModel
  {
    readonly CurrrentApplicationContext _Context;
    protected CurrrentApplicationContext Context { get { return _Context; } }

    public ApplicationSettingsViewModel(ICurrrentApplicationContext context)
      :base(context.Settings)
    {
      // Context is null unless the given context is a CurrrentApplicationContext.
      _Context=context as CurrrentApplicationContext;
    }

    protected override void OnCommit(object var)
    {
      // A failed save is reported in an error message box and not rethrown, so the commit returns
      // normally.
      try
      {
        Context.Configuration.Save();
      }
      catch(Exception ex)
      {
        string message=string.Format("Expection occured :" + Environment.NewLine + "{0}",
          ex.Message);
        MessageBox.Show(message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
      }
    }
  }
}
