/*
 * Presents an application's connections as one tree node whose children are connection items, and
 * lets the user add or paste connections from its context menu. The constructor creates both
 * commands before building the menu, because the menu items hold references to them, and only then
 * fills the children from every provider's connections. Adding goes through a submenu with one
 * item per provider, each passing its provider to OnAdd. Pasting asks other parts of the
 * application for the current item over the event aggregator. After either action a child node is
 * inserted and a refresh event is raised for the provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Events;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Properties;
using Inject.Modules.Infrastructure.Presentation;
using Inject.Providers;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;

namespace Inject.Modules.Compiler.Presentation
{
    public class ConnectionGroupViewModel : ElementViewModel<Application>, IConnectionGroupViewModel
    {
        private readonly DelegateCommand<object> _AddCommand;
        private readonly DelegateCommand<object> _PasteCommand;

        public override string Name
        {
            get { return Resources.ConnectionGroupName; }
            set { /* Not editable */}
        }

        public override string IconPackUri
        {
            get { return "/Inject.Modules.Compiler;component/Assets/Images/connection-group_16x16.png"; }
        }

        public System.Windows.Input.ICommand AddCommand
        {
            get { return _AddCommand; }
        }

        private System.Windows.Input.ICommand PasteCommand
        {
            get { return _PasteCommand; }
        }

        public ConnectionGroupViewModel(Application item, ITreeViewItemModel parent)
            : base(item, parent, null, null)
        {
            _AddCommand = new DelegateCommand<object>(OnAdd, CanAdd);
            _PasteCommand = new DelegateCommand<object>(OnPaste, CanPaste);
            BuildContextMenu();
            AddChildren();
        }

        private void AddChildren()
        {
            foreach (Provider provider in Item.Providers)
            {
                // Sorting happens within each provider, so every connection of one provider comes
                // before those of the next, whatever their names.
                foreach (Connection item in provider.Connections.OrderBy(c => c.Name))
                {
                    InsertChild(new ConnectionItemViewModel(item, this));
                }
            }
            this.Expanded = true;
        }

        private void BuildContextMenu()
        {
            ContextMenu.Add(new SplitCommandItem<Object>("Add a new connection", "pack://application:,,,/Inject.Modules.Compiler;component/Assets/Images/add-connection_16x16.png", null, null, BuildProviderMenu()));
            _ContextMenu.Add(new CommandItem<Object>(Inject.Modules.Compiler.Properties.Resources.PasteCommand, "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/paste_16x16.png", this.PasteCommand, () => { return this; }));
        }

        private IEnumerable<CommandItem<object>> BuildProviderMenu()
        {
            List<CommandItem<object>> result = new List<CommandItem<object>>();
            foreach (Provider provider in ProviderCollectionFactory.Create(Item))
            {
                // Each item carries its provider as the command parameter, which OnAdd casts back
                // to IProvider.
                result.Add(new CommandItem<object>(provider.Name, AddCommand, provider));
            }
            return result;
        }

        private void OnPaste(object parameter)
        {
            // Whichever subscriber handles ItemRequestEvent fills in Item on this request; if Item
            // is not a Connection after publishing, nothing is pasted.
            ItemRequest event_args = new ItemRequest();
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ItemRequestEvent>().Publish(event_args);
            if (event_args.Item is Connection)
            {
                // The copy's Provider is read and then set to null, and that provider is passed to
                // ConnectionFactory.Create separately from the detached copy.
                Connection connection = (event_args.Item as Connection).Clone();
                Provider provider = connection.Provider;
                connection.Provider = null;
                InsertChild(new ConnectionItemViewModel(ConnectionFactory.Create(Item, provider, connection), this));
                RefreshRequestEvent.RaiseEvent(provider);
            }
        }

        private bool CanPaste(object parameter)
        {
            // Publishes the same request as OnPaste, so the enabled state reflects whatever item
            // is on offer at the moment the command is queried.
            ItemRequest event_args = new ItemRequest();
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ItemRequestEvent>().Publish(event_args);
            return event_args.Item is Connection;
        }

        private void OnAdd(object parameter)
        {
            // A parameter that is not an IProvider is ignored, and a null result from
            // ConnectionEditor.Edit inserts nothing.
            IProvider provider = parameter as IProvider;
            if (provider != null)
            {
                IConnection connection = ConnectionEditor.Edit(provider);
                if (connection != null)
                {
                    InsertChild(new ConnectionItemViewModel(ConnectionFactory.Create(Item, provider, connection), this));
                    RefreshRequestEvent.RaiseEvent(provider);
                }
            }
        }

        private bool CanAdd(object parameter)
        {
            // Adding is blocked while the node is read-only.
            return !ReadOnly;
        }

        protected override void RaiseSelectedChanged()
        {
            base.RaiseSelectedChanged();
            // Selection changes make the paste command re-query CanPaste, so the paste item's
            // enabled state follows the item currently on offer.
            PasteCommand.RaiseCanExecuteChanged<object>();
        }
    }
}
