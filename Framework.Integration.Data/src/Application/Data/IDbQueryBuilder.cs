namespace Framework.Application.Data
{
    using System;
    using System.Data;
    using System.Linq.Expressions;

    /// <summary>
    /// Writes a provider's SQL statements. Values go into the command as parameters.
    /// </summary>
    public interface IDbQueryBuilder
    {
        INameFormatter Names { get; }
        DbDataParameterConverter Converter { get; }
        string ParameterToken { get; }

        string BuildCreateStatement(IDataEntity entity);
        string BuildAddColumnStatement(IDataEntity entity);
        string BuildDropColumnStatement(IDataEntity entity);

        string BuildSelectStatement(IDbCommand command, IDataEntity entity, Expression<Func<IItem, bool>> where);
        string BuildCountStatement(IDbCommand command, IDataEntity entity, Expression<Func<IItem, bool>> where);
        string BuildDeleteStatement(IDbCommand command, IDataEntity entity, Expression<Func<IItem, bool>> where);

        string BuildInsertStatement(DbCommandAdapter command, IDataEntity entity);
        string BuildUpdateStatement(DbCommandAdapter command, IDataEntity entity);
        string BuildDeleteStatement(DbCommandAdapter command, IDataEntity entity);
    }
}
