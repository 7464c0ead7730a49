/*
 * Oracle connection view model that adds nothing to the shared database connection view model
 * beyond its constructor.
 */
using Inject.Providers;
using M = Inject.Models.Runtime;

namespace Inject.Providers.Oracle
{
  public class OracleConnectionViewModel : DbConnectionViewModel
  {
    #region ctor
    public OracleConnectionViewModel(M::Connection service)
      : base(service)
    { }
    #endregion
  }
}
