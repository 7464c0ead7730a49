#region Imports

using System;
using System.Data.Common;
using System.Linq.Expressions;

using Framework.Application.Data.Properties;
using Framework.Application.Infrastructure;

using AliasExpression = System.Linq.Expressions.Expression<System.Func<Framework.Application.Data.IItem, bool>>;

#endregion

namespace Framework.Application.Data {
  /// <summary>
  /// Provides core interface for database adapter implementation, 
  /// defines members that should be overriden along with a set of 
  /// commonly used sql statement manipulation tools.
  /// </summary>
  /// <seealso cref="IDataAccess"/>
  /// <seealso cref="DbDataTransaction{T}"/>
  public abstract class DbDataAccess : DbDataTransaction<IDataEntity>, IDataAccess {
    #region Interface

    protected DbDataAccess(IDataEntity entity, IConnectionStringBuilder builder, IDbQueryBuilder formatter, bool keepConnectionAlive) :
      base(entity, builder, formatter, keepConnectionAlive) {}
    /// <summary>
    /// Keeps the connection alive by default.
    /// </summary>
    protected DbDataAccess(IDataEntity entity, IConnectionStringBuilder builder, IDbQueryBuilder formatter) :
      this(entity, builder, formatter, true) {}

    /// <summary>
    /// Verifies the element that should match specified alias expression.
    /// </summary>
    public bool Exists(AliasExpression where) {
      // Returns before the try, so a denied selection never opens a connection and never reaches
      // the DisposeTransaction call.
      if(!Element.CanSelect) return false;
      try {
        // open the connection
        OpenConnection();
        using(var command = CreateCommand()) {
          command.CommandText = Formatter.BuildCountStatement(command, Element, where);
          return Convert.ToInt64(command.ExecuteScalar()) > 0;
        }
      }
      catch(Exception exc) {
        this.Error(exc, Element, Resources.DbDataAdapterSelectError, Element.Name);
        // A bare throw keeps the original stack trace after logging.
        throw;
      }
      finally {
        // Runs after both the return and the rethrow, after the using block has disposed the
        // command.
        DisposeTransaction();
      }
    }

    #endregion
  }
}
