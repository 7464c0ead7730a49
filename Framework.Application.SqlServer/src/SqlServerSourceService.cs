using Framework.Application.Data;

namespace Framework.Application.SqlServer
{
    public class SqlServerSourceService : DbDataSourceService
    {
        public override IDataDefinition CreateDataDefinition(IDataSource source)
        {
            return new SqlServerSourceDefinition(source);
        }

        public override IDataManipulation CreateDataManipulation(IDataSource source)
        {
            return new SqlServerSourceManipulation(source);
        }
    }
}
