/*
 * Starts the WPF application by running a Prism Unity bootstrapper, and sends unhandled exceptions
 * to logging and a message box. For exceptions on the UI dispatcher, the user chooses whether to
 * quit. Exceptions that reach the AppDomain always end in shutdown. A static flag records that the
 * Windows session is ending, so other code can check it.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Threading;

using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.UnityExtensions;
using CommonServiceLocator;

namespace Ellerio.Eety.Desktop
{
  /// <summary>
  /// Логика взаимодействия для App.xaml
  /// </summary>
  public partial class App : Application
  {
    private static bool _IsSessionEnding;

    public static bool IsSessionEnding { get => _IsSessionEnding; private set => _IsSessionEnding = value; }

    protected override void OnStartup(StartupEventArgs e)
    {
      base.OnStartup(e);

      ShutdownMode = System.Windows.ShutdownMode.OnMainWindowClose;

      // Both handlers are attached before the bootstrapper runs, so exceptions raised while the
      // modules and the shell start up already reach them.
      DispatcherUnhandledException += AppDispatcherUnhandledException;
      AppDomain.CurrentDomain.UnhandledException += AppDomainUnhandledException;

      try
      {
        UnityBootstrapper bootstrapper = new Bootstrapper(e);
        bootstrapper.Run();
      }
      catch (Exception ex)
      {
        // Exceptions thrown synchronously by Run land here instead. The Yes or No answer is
        // ignored here, unlike in the dispatcher handler.
        HandleException(ex);
      }
    }

    protected override void OnSessionEnding(SessionEndingCancelEventArgs e)
    {
      base.OnSessionEnding(e);

      IsSessionEnding = true;
    }

    private static void AppDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
      // Yes shuts the application down and No keeps it running. Either way the exception is marked
      // handled, so WPF does not end the process itself.
      if (HandleException(e.Exception) == MessageBoxResult.Yes)
        Current.Shutdown();

      // Declare this exception to be handled.
      e.Handled = true;
    }

    private static void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      try
      {
        // Display message box.
        Exception ex = (e.ExceptionObject as Exception);

        ServiceLocator.Current.GetInstance<ILoggerFacade>()
          .Log(ex.Message + Environment.NewLine + ex.StackTrace, Category.Exception, Priority.High);

        MessageBox.Show(
          string.Format(Ellerio.Eety.Desktop.Properties.Resources.ProgramTerminaisonMsg, ex.Message),
          Ellerio.Eety.Desktop.Properties.Resources.ApplicationTitle,
          MessageBoxButton.OK,
          MessageBoxImage.Error);
      }
      finally
      {
        // This sits in finally, so shutdown happens even if the logger or the message box throws.
        Current.Shutdown();
      }
    }

    private static MessageBoxResult HandleException(Exception exception)
    {
      // Double print to log and "terminal".
      ServiceLocator.Current.GetInstance<ILoggerFacade>()
        .Log(exception.Message + Environment.NewLine + exception.StackTrace, Category.Exception, Priority.High);

      // Builds three lines: the resource prefix, the exception message followed by a period, then
      // the resource question. The message fills the {0} slot.
      string message = 
        string.Format(Ellerio.Eety.Desktop.Properties.Resources.UnhandledExceptionMsg + Environment.NewLine + "{0}." + 
        Environment.NewLine + Ellerio.Eety.Desktop.Properties.Resources.UnhandledExceptionAsk, exception.Message);

      return MessageBox.Show(
        message,
        Ellerio.Eety.Desktop.Properties.Resources.ApplicationTitle,
        MessageBoxButton.YesNo,
        MessageBoxImage.Error);
    }
  }
}
