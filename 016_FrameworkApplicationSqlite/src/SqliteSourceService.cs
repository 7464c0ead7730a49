using Framework.Application.Data;

namespace Framework.Application.Sqlite
{
    public class SqliteSourceService : DbDataSourceService
    {
        public override IDataDefinition CreateDataDefinition(IDataSource source)
        {
            return new SqliteSourceDefinition(source);
        }

        public override IDataManipulation CreateDataManipulation(IDataSource source)
        {
            return new SqliteSourceManipulation(source);
        }
    }
}
