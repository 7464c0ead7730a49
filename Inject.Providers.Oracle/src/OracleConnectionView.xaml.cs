/*
 * Oracle connection view that gives its base view a factory which builds an
 * OracleConnectionWindow, for either an existing connection or a provider.
 */
using System.Windows;
using M = Inject.Models.Runtime;

namespace Inject.Providers.Oracle
{
  public class OracleConnectionView : ConnectionView
  {
    public OracleConnectionView(M::Connection connection)
      : base(w => new OracleConnectionWindow(w), connection)
    { }

    public OracleConnectionView(M::Provider provider)
      : base(w => new OracleConnectionWindow(w), provider)
    { }
  }
}
