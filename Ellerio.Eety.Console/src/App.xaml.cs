/*
 * Starts the WPF console only when it is launched with exactly one argument naming an existing
 * file, then hands startup to the Bootstrapper and sends every failure to a logged error dialog.
 * The argument check runs before any handler is attached, so a bad argument ends the process with
 * exit code 0 and no message. UI-thread exceptions let the user choose whether to quit. Other
 * unhandled exceptions are logged, reported and always end in shutdown.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Ellerio.Eety.Console.Properties;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Logging;
using FileIO = System.IO.File;
using AppDomain = System.AppDomain;

namespace Ellerio.Eety.Console
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // Both conditions must hold: no arguments, two arguments, or one path that does not
            // exist all exit here.
            if (CanOpenFileFromCommandLine(e) == false)
            {
                Environment.Exit(0);
                return;
            }
            #region Startup
            // Closing the main window ends the application even if other windows remain open.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            DispatcherUnhandledException += AppDispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += AppDomainUnhandledException;
            try
            {
                // The Bootstrapper constructor reads Args[0] without checking it, which is only
                // valid because of the check above.
                var bootstrapper = new Bootstrapper(e);
                bootstrapper.Run();
            }
            catch (Exception ex)
            {
                // The Yes/No answer is ignored here, so a startup failure does not call Shutdown
                // itself.
                HandleException(ex);
            }
            #endregion
        }

        private static bool CanOpenFileFromCommandLine(StartupEventArgs e)
        {
            return (e.Args.Length == 1) && (FileIO.Exists(e.Args[0]));
        }

        private static void AppDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (HandleException(e.Exception) == MessageBoxResult.Yes) Current.Shutdown();
            // Marking the exception handled keeps the dispatcher running when the user answers No.
            e.Handled = true;
        }

        private static void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                var exception = e.ExceptionObject as Exception;
                ServiceLocator.Current.GetInstance<ILoggerFacade>()
                    .Log(exception.Message + Environment.NewLine + exception.StackTrace, 
                    Category.Exception, Priority.High);
                MessageBox.Show(string.Format(Ellerio.Eety.Console.Properties.Resources.ProgramTerminaisonMsg, exception.Message),
                    Ellerio.Eety.Console.Properties.Resources.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Shutdown runs in finally, so it still happens if logging or the message box
                // throws.
                Current.Shutdown();
            }
        }

        private static MessageBoxResult HandleException(Exception exception)
        {
            ServiceLocator.Current.GetInstance<ILoggerFacade>()
                .Log(exception.Message + Environment.NewLine + exception.StackTrace,
                    Category.Exception, Priority.High);
            // The dialog shows UnhandledExceptionMsg, then the exception message followed by a
            // period, then UnhandledExceptionAsk, each on its own line.
            var question = string.Format(Ellerio.Eety.Console.Properties.Resources.UnhandledExceptionMsg + Environment.NewLine + 
                "{0}." + Environment.NewLine + Ellerio.Eety.Console.Properties.Resources.UnhandledExceptionAsk, exception.Message);
            return MessageBox.Show(question, Ellerio.Eety.Console.Properties.Resources.ApplicationTitle, MessageBoxButton.YesNo, MessageBoxImage.Error);
        }
    }
}
