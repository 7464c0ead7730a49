using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    public class MsAccessSourceService : DbDataSourceService
    {
        public override IDataDefinition CreateDataDefinition(IDataSource source)
        {
            return new MsAccessSourceDefinition(source);
        }

        public override IDataManipulation CreateDataManipulation(IDataSource source)
        {
            return new MsAccessSourceManipulation(source);
        }
    }
}
