/*
 * Opens a provider's connection window modally over a Connection and reports whether it was
 * confirmed. Derived views supply the delegate that builds the window and may override the
 * defaults set for a provider.
 */
using System;
using System.Windows;
using Framework.Application.Data;
using Framework.Reflection;
using Inject.Models.Runtime;

namespace Inject.Providers
{
   public abstract class ConnectionView : IConnectionView
   {
      #region Members
      protected readonly Connection _Connection;
      private readonly Func<Connection, Window> _WindowDelegate;
      #endregion

      #region IConnectionView
      public IConnection Connection
      {
         get { return _Connection; }
      }
      #endregion

      #region Properties
      protected Func<Connection, Window> WindowDelegate
      {
         get { return _WindowDelegate; }
      }
      #endregion

      #region Constructors
      /// <summary>
      /// The chained constructor stores the connection first, so SetDefaults works on it.
      /// </summary>
      protected ConnectionView(Func<Connection, Window> windowDelegate, Provider provider, Connection connection) : this(windowDelegate, connection)
      {
         SetDefaults(provider);
      }

      protected ConnectionView(Func<Connection, Window> windowDelegate, Connection connection)
      {
         _Connection = connection;
         _WindowDelegate = windowDelegate;
      }

      /// <summary>
      /// Starts from a blank Connection before applying the provider defaults.
      /// </summary>
      protected ConnectionView(Func<Connection, Window> windowDelegate, Provider provider) : this(windowDelegate, new Connection())
      {
         SetDefaults(provider);
      }
      #endregion

      protected virtual void SetDefaults(Provider provider)
      {
         _Connection.Provider = provider;
      }

      #region Public
      public virtual bool Show()
      {
         // Without a window delegate there is nothing to show, so the edit counts as cancelled.
         if (WindowDelegate == null) return false;

         Window window = WindowDelegate(_Connection);
         window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
         window.ShowDialog();

         // DialogResult is null when the window closes without a result, and both null and false
         // give false.
         return window.DialogResult.GetValueOrDefault();   
      }
      #endregion
   }
}
