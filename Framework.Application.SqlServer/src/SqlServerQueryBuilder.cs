using System.Text;
using Framework.Application.Data;

namespace Framework.Application.SqlServer
{
    /// <summary>
    /// SQL for SQL Server: bracketed names, @ parameters, and the new key read with
    /// SCOPE_IDENTITY().
    /// </summary>
    public sealed class SqlServerQueryBuilder : DbQueryBuilder
    {
        public SqlServerQueryBuilder()
            : base(new SqlServerNameFormatter(), new DbDataParameterConverter(), "@")
        {
        }

        protected override string IdentityText(IDataEntity entity)
        {
            return ";SELECT SCOPE_IDENTITY();";
        }

        protected override void BuildIdentityColumn(StringBuilder builder, IDataProperty property)
        {
            builder.Append(GetTypeString(property.GetTypeInfo()));
            if (property.AutoIncrement)
                builder.Append(" IDENTITY(1,1)");
        }

        /// <summary>
        /// Binary columns hold any length; a bare VARBINARY would hold one byte.
        /// </summary>
        protected override string GetTypeString(ITypeInfo typeInfo)
        {
            var type = base.GetTypeString(typeInfo);
            return type == "VARBINARY" ? "VARBINARY(MAX)" : type;
        }
    }
}
