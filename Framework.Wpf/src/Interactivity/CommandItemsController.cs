/*
 * Base for a view model that exposes a list of command items which all share one command. Add
 * wraps a name, an image and a parameter together with that shared command into a CommandItem and
 * appends it to Items. The command's parameter is the CommandItem itself, so a subclass's
 * OnExecuteCommand and CanExecuteCommand decide per item what happens and whether it is enabled.
 */
using System;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace Framework.Interactivity
{
    public abstract class CommandItemsController<T>
        : NotificationObject, ICommandItemsController<T> where T : class
    {
        #region Public member(s)

        public ICommand Command
        {
            get { return _Command; }
        }

        public CommandItemCollection<T> Items
        {
            get { return _Items; }
        }

        #endregion

        #region Public method(s)

        public void Add(String name, T parameter)
        {
            // The image defaults to an empty string.
            Add(name, String.Empty, parameter);
        }

        public void Add(String name, String image, T parameter)
        {
            _Items.Add(new CommandItem<T>(name, image, Command, parameter));
        }

        #endregion

        #region Protected method(s)

        protected abstract void OnExecuteCommand(CommandItem<T> command);
        protected abstract Boolean CanExecuteCommand(CommandItem<T> command);

        #endregion

        #region Private member(s)

        private readonly DelegateCommand<CommandItem<T>> _Command;
        private readonly CommandItemCollection<T> _Items;

        #endregion

        #region Constructor(s)

        public CommandItemsController()
        {
            _Command = new DelegateCommand<CommandItem<T>>(OnExecuteCommand, CanExecuteCommand);
            _Items = new CommandItemCollection<T>();
        }
        
        #endregion
    }
}
