// Stand-in for Prism's CommandBehaviorBase<T> (Microsoft.Practices.Prism.Commands), written from this project's callers.
using System.Windows;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// Base of the attached command behaviors: a subclass hooks an event of the target and calls
    /// ExecuteCommand, which runs Command with CommandParameter when it can execute.
    /// </summary>
    public class CommandBehaviorBase<T> where T : UIElement
    {
        private readonly T _TargetObject;

        public CommandBehaviorBase(T targetObject)
        {
            _TargetObject = targetObject;
        }

        protected T TargetObject
        {
            get { return _TargetObject; }
        }

        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        protected virtual void ExecuteCommand()
        {
            var command = Command;

            if (command != null && command.CanExecute(CommandParameter))
                command.Execute(CommandParameter);
        }
    }
}
