/*
 * Shows an exception in an error message box titled with the application name. The inner
 * exception's message is added on a new line when it is non-empty.
 */
using System;
using System.Windows;
using Inject.Modules.Infrastructure.Properties;

namespace Inject.Modules.Infrastructure
{
    public static class ExceptionExtensions
    {
        public static void Display(this Exception exception)
        {
            var message = exception.Message;

            if (exception.InnerException != null && !string.IsNullOrEmpty(exception.InnerException.Message))
            {
                message = message + Environment.NewLine + exception.InnerException.Message;
            }

            MessageBox.Show(message, Resources.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
        }
    }
}
