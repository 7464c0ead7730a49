/*
 * Builds the Excel-backed objects the data layer asks for: an adapter bound to a context and
 * entity, a view adapter and a definition, each wrapping the given entity, with no state kept
 * between calls.
 */
using System;
using Framework.Application.Data;
using Framework.Application.Infrastructure;

namespace Framework.Application.Excel
{
    public class ExcelEntityService : IDataEntityService
    {
        #region IDataEntityService members

        /// <summary>
        /// Only the adapter receives the context; the view and definition factories take the entity
        /// alone.
        /// </summary>
        public IDataAdapter CreateAdapter(IDataContext<Guid> context, IDataEntity entity)
        {
            return new ExcelAdapter(context, entity);
        }

        public IDataViewAdapter CreateDataView(IDataEntity entity)
        {
            return new ExcelViewAdapter(entity);
        }

        public IDataDefinition CreateDataDefinition(IDataEntity entity)
        {
            return new ExcelEntityDefinition(entity);
        }

        public IDataManipulation CreateDataManipulation(IDataEntity entity)
        {
            return new NotImplementedDataManipulation<IDataEntity>(entity);
        }

        public IDataAccess CreateAccess(IDataEntity entity)
        {
            return null;
        }

        #endregion
    }
}
