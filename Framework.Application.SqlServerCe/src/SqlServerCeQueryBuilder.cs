namespace Framework.Application.SqlServerCe
{
    using System.Text;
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

        protected override void BuildIdentityColumn(StringBuilder builder, IDataProperty property)
        {
            builder.Append(GetTypeString(property.GetTypeInfo()));
            if (property.AutoIncrement)
                builder.Append(" IDENTITY(1,1)");
        }
    } // SqlServerCeQueryBuilder
} // Framework.Application.SqlServerCe
