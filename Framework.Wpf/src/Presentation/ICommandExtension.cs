/*
 * Casts an ICommand to Prism's DelegateCommand<T> for the given T and acts only on a match;
 * otherwise nothing is raised and CanExecute returns false, e.g. a DelegateCommand<string> tested
 * with T = object.
 */
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;

namespace Framework.Presentation
{
    public static class ICommandExtension
    {
        public static void RaiseCanExecuteChanged<T>(this ICommand command)
        {
            var cmd = command as DelegateCommand<T>;

            if (cmd != null)
                cmd.RaiseCanExecuteChanged();
        }

        public static bool CanExecute<T>(this ICommand command, T parameter)
        {
            var cmd = command as DelegateCommand<T>;

            return cmd != null && cmd.CanExecute(parameter);
        }
    }
}
