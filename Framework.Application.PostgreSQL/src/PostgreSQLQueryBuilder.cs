using System.Text;
using Framework.Application.Data;

namespace Framework.Application.PostgreSQL
{
    /// <summary>
    /// SQL for PostgreSQL: quoted names, @ parameters, and the new key returned by the insert.
    /// </summary>
    public sealed class PostgreSQLQueryBuilder : DbQueryBuilder
    {
        public PostgreSQLQueryBuilder()
            : base(new PostgreSQLNameFormatter(), new DbDataParameterConverter(), "@")
        {
        }

        protected override string IdentityText(IDataEntity entity)
        {
            return " RETURNING " + Names.Format(entity.GetIdentityProperty());
        }

        protected override void BuildIdentityColumn(StringBuilder builder, IDataProperty property)
        {
            var type = GetTypeString(property.GetTypeInfo());
            builder.Append(!property.AutoIncrement ? type : type == "BIGINT" ? "BIGSERIAL" : "SERIAL");
        }

        /// <summary>
        /// PostgreSQL's names for the base types it lacks.
        /// </summary>
        protected override string GetTypeString(ITypeInfo typeInfo)
        {
            var type = base.GetTypeString(typeInfo);
            switch (type)
            {
                case "DATETIME": return "TIMESTAMP";
                case "BIT": return "BOOLEAN";
                case "UNIQUEIDENTIFIER": return "UUID";
                case "TINYINT": return "SMALLINT";
                case "VARCHAR(MAX)": return "TEXT";
                case "VARBINARY": return "BYTEA";
            }
            return type;
        }
    }
}
