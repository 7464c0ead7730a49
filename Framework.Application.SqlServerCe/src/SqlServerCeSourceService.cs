namespace Framework.Application.SqlServerCe
{
    using Framework.Application.Data;

    public class SqlServerCeSourceService : DbDataSourceService
    {
        public override IDataDefinition CreateDataDefinition(IDataSource source)
        {
            return new SqlServerCeSourceDefinition(source);
        }

        public override IDataManipulation CreateDataManipulation(IDataSource source)
        {
            return new SqlServerCeSourceManipulation(source);
        }
    } // SqlServerCeSourceService
} // Framework.Application.SqlServerCe
