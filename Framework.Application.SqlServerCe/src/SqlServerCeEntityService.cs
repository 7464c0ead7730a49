namespace Framework.Application.SqlServerCe
{
    using System;
    using Framework.Application.Data;

    /// <summary>
    /// Each call returns a new instance bound to the given entity.
    /// </summary>
    public class SqlServerCeEntityService : IDataEntityService
    {
        public IDataAdapter CreateAdapter(IDataContext<Guid> context, IDataEntity entity)
        {
            return new SqlServerCeDataAdapter(context, entity);
        }

        public IDataViewAdapter CreateDataView(IDataEntity entity)
        {
            return new SqlServerCeDataViewAdapter(entity);
        }

        public IDataDefinition CreateDataDefinition(IDataEntity entity)
        {
            return new SqlServerCeEntityDefinition(entity);
        }

        public IDataManipulation CreateDataManipulation(IDataEntity entity)
        {
            return new SqlServerCeEntityManipulation(entity);
        }

        public IDataAccess CreateAccess(IDataEntity entity)
        {
            return new SqlServerCeDataAccess(entity);
        }
    } // SqlServerCeEntityService
} // Framework.Application.SqlServerCe
