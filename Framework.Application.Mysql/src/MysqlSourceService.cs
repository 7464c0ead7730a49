using Framework.Application.Data;

namespace Framework.Application.Mysql
{
    public class MysqlSourceService : DbDataSourceService
    {
        public override IDataDefinition CreateDataDefinition(IDataSource source)
        {
            return new MysqlSourceDefinition(source);
        }

        public override IDataManipulation CreateDataManipulation(IDataSource source)
        {
            return new MysqlSourceManipulation(source);
        }
    }
}
