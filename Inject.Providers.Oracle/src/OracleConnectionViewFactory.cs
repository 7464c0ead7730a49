/*
 * Creates a new Oracle connection view on each call, from either a provider or an existing
 * connection.
 */
using System.Windows;
using System.ComponentModel.Composition;
using Framework.Application.Data;
using M = Inject.Models.Runtime;

namespace Inject.Providers.Oracle
{
  public class OracleConnectionViewFactory : IConnectionViewFactory
  {
    #region IConnectionViewFactory implementation
    public IConnectionView Create(IProvider provider)
    {
      // The as cast yields null for a provider that is not a runtime Provider, and that null is
      // passed on to the view.
      return new OracleConnectionView(provider as M::Provider);
    }

    public IConnectionView Create(IConnection connection)
    {
      return new OracleConnectionView(connection as M::Connection);
    }
    #endregion
  }
}
