/*
 * Hands out the XML provider's per-entity objects: an adapter tied to a data context for reading
 * and writing rows, plus view, definition and manipulation objects built from the entity alone,
 * with a new instance on every call.
 */
#region using

using System;

using Framework.Application.Data;
using Framework.Application.Infrastructure;

#endregion

namespace Framework.Application.Xml
{
    /// <summary>
    /// Entity-level factory. No access object is provided.
    /// </summary>
    public class XmlEntityService : IDataEntityService
    {
        #region IDataEntityService Members

        public IDataAdapter CreateAdapter(IDataContext<Guid> context, IDataEntity entity)
        {
            return new XmlAdapter(context, entity);
        }

        public IDataViewAdapter CreateDataView(IDataEntity entity)
        {
            return new XmlViewAdapter(entity);
        }

        /// <summary>
        /// The returned definition can drop the entity's table, but it reports CanCreate as false
        /// and throws on Create.
        /// </summary>
        public IDataDefinition CreateDataDefinition(IDataEntity entity)
        {
            return new XmlEntityDefinition(entity);
        }

        public IDataManipulation CreateDataManipulation(IDataEntity entity)
        {
            return new XmlEntityManipulation(entity);
        }

        public IDataAccess CreateAccess(IDataEntity entity)
        {
            // Callers must handle a null access object.
            return null;
        }

        #endregion
    }
}
