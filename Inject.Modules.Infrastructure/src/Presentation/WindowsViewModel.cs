using System;
using Framework.Application.Infrastructure;
using Framework.Events;
using Framework.Interactivity;
using Framework.Presentation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace Inject.Modules.Infrastructure.Presentation
{
    /// <summary>
    /// The windows menu: a command for each view that a module maps with its own view model
    /// (ModuleViews.Map), which asks for that view again.
    /// </summary>
    public class WindowsViewModel : ViewModel, IWindowsViewModel
    {
        private readonly CommandItemCollection<object> _Commands = new CommandItemCollection<object>();
        private readonly DelegateCommand<object> _ShowCommand;

        public CommandItemCollection<object> Commands
        {
            get { return _Commands; }
        }

        public WindowsViewModel(IEventAggregator eventAggregator)
        {
            _ShowCommand = new DelegateCommand<object>(key => eventAggregator.GetEvent<ViewRequestEvent<Type>>()
                .Publish(new ViewRequest<Type>((Type)key, null)));
        }

        /// <summary>
        /// The command's text is the view's name; its parameter is the key of the view's requests.
        /// </summary>
        public void Add(string viewName, Type key)
        {
            Commands.Add(new CommandItem<object>(viewName, _ShowCommand, key));
        }
    }
}
