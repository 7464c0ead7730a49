using Framework.Application.Data;

namespace Framework.Application.PostgreSQL
{
    public class PostgreSQLSourceService : DbDataSourceService
    {
        public override IDataDefinition CreateDataDefinition(IDataSource source)
        {
            return new PostgreSQLSourceDefinition(source);
        }

        public override IDataManipulation CreateDataManipulation(IDataSource source)
        {
            return new PostgreSQLSourceManipulation(source);
        }
    }
}
