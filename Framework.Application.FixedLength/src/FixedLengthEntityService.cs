/*
 * Creates the per-entity services for fixed-length files: FixedLengthAdapter for reading and
 * writing items, FixedLengthViewAdapter for previews, and placeholder definition and manipulation
 * objects.
 */
using System;
using Framework.Application.Data;
using Framework.Application.Infrastructure;

namespace Framework.Application.FixedLength
{
    public class FixedLengthEntityService : IDataEntityService
    {
        public IDataAdapter CreateAdapter(IDataContext<Guid> context, IDataEntity entity)
        {
            return new FixedLengthAdapter(context, entity);
        }

        public IDataViewAdapter CreateDataView(IDataEntity entity)
        {
            return new FixedLengthViewAdapter(entity);
        }

        public IDataDefinition CreateDataDefinition(IDataEntity entity)
        {
            return new NotImplementedDataDefinition<IDataEntity>(entity);
        }

        public IDataManipulation CreateDataManipulation(IDataEntity entity)
        {
            return new NotImplementedDataManipulation<IDataEntity>(entity);
        }

        /// <summary>
        /// No access object is provided for fixed-length entities; callers get null.
        /// </summary>
        public IDataAccess CreateAccess(IDataEntity entity)
        {
            return null;
        }
    }
}
