using System;

using Framework.Application.Data;

namespace Framework.Application.Mysql
{
    /// <summary>
    /// Each call returns a new instance bound to the given entity.
    /// </summary>
    public class MysqlEntityService : IDataEntityService
    {
        public IDataAdapter CreateAdapter(IDataContext<Guid> context, IDataEntity entity)
        {
            return new MysqlDataAdapter(context, entity);
        }

        public IDataViewAdapter CreateDataView(IDataEntity entity)
        {
            return new MysqlDataViewAdapter(entity);
        }

        public IDataDefinition CreateDataDefinition(IDataEntity entity)
        {
            return new MysqlEntityDefinition(entity);
        }

        public IDataManipulation CreateDataManipulation(IDataEntity entity)
        {
            return new MysqlEntityManipulation(entity);
        }

        public IDataAccess CreateAccess(IDataEntity entity)
        {
            return new MysqlDataAccess(entity);
        }
    }
}
