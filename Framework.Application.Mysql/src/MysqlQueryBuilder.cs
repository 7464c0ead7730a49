using Framework.Application.Data;

namespace Framework.Application.Mysql
{
    /// <summary>
    /// SQL for MySQL: backtick names, @ parameters, and the new key read with LAST_INSERT_ID().
    /// </summary>
    public sealed class MysqlQueryBuilder : DbQueryBuilder
    {
        public MysqlQueryBuilder()
            : base(new MysqlNameFormatter(), new DbDataParameterConverter(), "@")
        {
        }

        protected override string IdentityText(IDataEntity entity)
        {
            return ";SELECT LAST_INSERT_ID();";
        }
    }
}
