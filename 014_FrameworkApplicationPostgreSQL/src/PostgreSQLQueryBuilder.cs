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
    }
}
