using System;
using Framework.Application.Data;
using Framework.Application.Infrastructure;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Creates the DSV services that work on one entity (the file's single table).
    /// </summary>
    public class DsvEntityService : IDataEntityService
    {
        public IDataAdapter CreateAdapter(IDataContext<Guid> context, IDataEntity entity)
        {
            return new DsvAdapter(context, entity);
        }

        public IDataViewAdapter CreateDataView(IDataEntity entity)
        {
            return new DsvViewAdapter(entity);
        }

        public IDataDefinition CreateDataDefinition(IDataEntity entity)
        {
            return new DsvEntityDefinition(entity);
        }

        public IDataManipulation CreateDataManipulation(IDataEntity entity)
        {
            return new NotImplementedDataManipulation<IDataEntity>(entity);
        }

        public IDataAccess CreateAccess(IDataEntity entity)
        {
            return null;
        }
    }
}
