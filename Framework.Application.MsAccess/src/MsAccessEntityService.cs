using System;
using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    /// <summary>
    /// Each call returns a new instance bound to the given entity.
    /// </summary>
    public class MsAccessEntityService : IDataEntityService
    {
        public IDataAdapter CreateAdapter(IDataContext<Guid> context, IDataEntity entity)
        {
            return new MsAccessDataAdapter(context, entity);
        }

        public IDataViewAdapter CreateDataView(IDataEntity entity)
        {
            return new MsAccessDataViewAdapter(entity);
        }

        public IDataDefinition CreateDataDefinition(IDataEntity entity)
        {
            return new MsAccessEntityDefinition(entity);
        }

        public IDataManipulation CreateDataManipulation(IDataEntity entity)
        {
            return new MsAccessEntityManipulation(entity);
        }

        public IDataAccess CreateAccess(IDataEntity entity)
        {
            return new MsAccessDataAccess(entity);
        }
    }
}
