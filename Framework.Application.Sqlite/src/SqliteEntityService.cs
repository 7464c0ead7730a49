using System;

using Framework.Application.Data;

namespace Framework.Application.Sqlite
{
    /// <summary>
    /// Each call returns a new instance bound to the given entity.
    /// </summary>
    public class SqliteEntityService : IDataEntityService
    {
        public IDataAdapter CreateAdapter(IDataContext<Guid> context, IDataEntity entity)
        {
            return new SqliteDataAdapter(context, entity);
        }

        public IDataViewAdapter CreateDataView(IDataEntity entity)
        {
            return new SqliteDataViewAdapter(entity);
        }

        public IDataDefinition CreateDataDefinition(IDataEntity entity)
        {
            return new SqliteEntityDefinition(entity);
        }

        public IDataManipulation CreateDataManipulation(IDataEntity entity)
        {
            return new SqliteEntityManipulation(entity);
        }

        public IDataAccess CreateAccess(IDataEntity entity)
        {
            return new SqliteDataAccess(entity);
        }
    }
}
