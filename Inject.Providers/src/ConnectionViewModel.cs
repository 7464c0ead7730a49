/*
 * Backs a connection window. It edits the wrapped Connection's host name and enables the Test
 * command only when a host name is set. It also offers its Servers list to the provider's server
 * discovery at construction. Changing the host name marks the model dirty and clears Available.
 */
using System;
using System.Linq.Expressions;
using Framework.Application.Data;
using Framework.Collections;
using Framework.Presentation;
using Microsoft.Practices.Prism.Commands;
using Inject.Models.Runtime;


namespace Inject.Providers
{
   public abstract class ConnectionViewModel : ItemViewModel<Connection>, IConnectionViewModel, IServerEnumeration
   {
      #region Members
      private readonly DelegateCommand<object> _TestCommand;
      private readonly ConcurrentObservableCollection<IServer> _Servers;
      private bool _Available;
      #endregion

      #region Properties
      public IProvider Provider
      {
         get { return Item.Provider; }
      }

      public String HostName
      {
         get { return Item.HostName; } 
         set
         {
            // Skipping equal values keeps an unchanged entry from marking the model dirty or
            // resetting Available.
            if (Item.HostName == value) return;

            Dirty = true;
            Available = false;

            Item.HostName = value;

            RaisePropertyChanged(()=> HostName);
            // Re-evaluates CanTest, so Test turns on or off as the host name becomes non-empty or
            // empty.
            _TestCommand.RaiseCanExecuteChanged();
         }
      }
      #endregion

      #region ICommands
      protected abstract void OnTest(object arg);

      public System.Windows.Input.ICommand TestCommand
      {
         get { return _TestCommand; }
      }
      #endregion

      #region IServerEnumeration
      public System.Collections.Generic.IList<IServer> Servers
      {
         get { return _Servers; }
      }
      #endregion

      public bool Available
      {
         get { return _Available; }
         set
         {
            if (_Available == value) return;
            _Available = value;
            RaisePropertyChanged(()=> Available);
         }
      }

      #region Constructors
      protected ConnectionViewModel(Connection connection) : base(connection)
      {
         _TestCommand = new DelegateCommand<object>(OnTest, CanTest);
         _Servers = new ConcurrentObservableCollection<IServer>();

         // Runs during construction, after the command and server list exist but before a derived
         // class's constructor body.
         Discover();
      }
      #endregion

      #region Protected
      protected virtual void Discover()
      {
         if (Provider.IsAvailable())
         {
            IServerDiscovery discovery = ProviderServiceFactoryFactory.Create(Provider)
               .Create<IServerDiscovery>();

            // Hands the model over as IServerEnumeration, so discovery can reach its Servers list.
            // An unavailable provider, or one without discovery, starts no discovery.
            if (discovery != null) discovery.Discover(this);
         }
      }
      #endregion

      #region Implementation
      protected virtual bool CanTest(object arg)
      {
         return (!String.IsNullOrEmpty(Item.HostName));
      }
      #endregion
   }
}
