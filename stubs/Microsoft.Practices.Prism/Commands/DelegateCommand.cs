// Stand-in for Prism's DelegateCommand<T> (Microsoft.Practices.Prism.Commands), written from this project's callers.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _ExecuteMethod;
        private readonly Func<T, bool> _CanExecuteMethod;

        public DelegateCommand(Action<T> executeMethod) : this(executeMethod, null) { }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            _ExecuteMethod = executeMethod;
            _CanExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(T parameter)
        {
            return _CanExecuteMethod == null || _CanExecuteMethod(parameter);
        }

        public void Execute(T parameter)
        {
            _ExecuteMethod(parameter);
        }

        /// <summary>
        /// Tells bound sources to query CanExecute again.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            var handler = CanExecuteChanged;

            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute((T)parameter);
        }

        void ICommand.Execute(object parameter)
        {
            Execute((T)parameter);
        }
    }
}
