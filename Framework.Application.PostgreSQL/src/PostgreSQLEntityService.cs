using System;

using Framework.Application.Data;

namespace Framework.Application.PostgreSQL
{
    /// <summary>
    /// Each call returns a new instance bound to the given entity.
    /// </summary>
    public class PostgreSQLEntityService : IDataEntityService
    {
        public IDataAdapter CreateAdapter(IDataContext<Guid> context, IDataEntity entity)
        {
            return new PostgreSQLDataAdapter(context, entity);
        }

        public IDataViewAdapter CreateDataView(IDataEntity entity)
        {
            return new PostgreSQLDataViewAdapter(entity);
        }

        public IDataDefinition CreateDataDefinition(IDataEntity entity)
        {
            return new PostgreSQLEntityDefinition(entity);
        }

        public IDataManipulation CreateDataManipulation(IDataEntity entity)
        {
            return new PostgreSQLEntityManipulation(entity);
        }

        public IDataAccess CreateAccess(IDataEntity entity)
        {
            return new PostgreSQLDataAccess(entity);
        }
    }
}
