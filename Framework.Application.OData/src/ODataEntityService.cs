/*
 * Creates the OData adapter and view adapter for a data entity; only the adapter also receives the
 * Guid-keyed data context.
 */
using System;
using Framework.Application.Data;
using Framework.Application.Infrastructure;

namespace Framework.Application.OData
{
    public class ODataEntityService : IDataEntityService, IProviderService, ILoggable
    {
        #region IDataEntityService Members 

        public IDataAdapter CreateAdapter(IDataContext<Guid> context, IDataEntity entity)
        {
            return new ODataAdapter(context, entity);
        }

        public IDataViewAdapter CreateDataView(IDataEntity entity)
        {
            return new ODataViewAdapter(entity);
        }

        public IDataDefinition CreateDataDefinition(IDataEntity entity)
        {
            return new NotImplementedDataDefinition<IDataEntity>(entity);
        }

        public IDataManipulation CreateDataManipulation(IDataEntity entity)
        {
            throw new NotImplementedException();
        }

        public IDataAccess CreateAccess(IDataEntity entity)
        {
            // No access object is provided, so callers get null from this method and must check
            // for it.
            return null;
        }

        #endregion
    }
}
