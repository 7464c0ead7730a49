using System;

using Framework.Application.Data;

namespace Framework.Application.SqlServer
{
    /// <summary>
    /// Each call returns a new instance bound to the given entity.
    /// </summary>
    public class SqlServerEntityService : IDataEntityService
    {
        public IDataAdapter CreateAdapter(IDataContext<Guid> context, IDataEntity entity)
        {
            return new SqlServerDataAdapter(context, entity);
        }

        public IDataViewAdapter CreateDataView(IDataEntity entity)
        {
            return new SqlServerDataViewAdapter(entity);
        }

        public IDataDefinition CreateDataDefinition(IDataEntity entity)
        {
            return new SqlServerEntityDefinition(entity);
        }

        public IDataManipulation CreateDataManipulation(IDataEntity entity)
        {
            return new SqlServerEntityManipulation(entity);
        }

        public IDataAccess CreateAccess(IDataEntity entity)
        {
            return new SqlServerDataAccess(entity);
        }
    }
}
