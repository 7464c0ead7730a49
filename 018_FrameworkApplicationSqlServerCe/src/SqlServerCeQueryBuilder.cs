namespace Framework.Application.SqlServerCe
{
    using Framework.Application.Data;

    /// <summary>
    /// SQL for SQL Server Compact: bracketed names and @ parameters. Compact runs one statement a
    /// command, so the new key is read by the data adapter, not appended to the insert.
    /// </summary>
    public sealed class SqlServerCeQueryBuilder : DbQueryBuilder
    {
        public SqlServerCeQueryBuilder()
            : base(new SqlServerCeNameFormatter(), new DbDataParameterConverter(), "@")
        {
        }
    } // SqlServerCeQueryBuilder
} // Framework.Application.SqlServerCe
