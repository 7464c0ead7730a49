using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Framework;
using Framework.Application;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    public class DataSource : DataElement<DataSource>, IDataSource
    {
        #region Fields
        private readonly DataEntityCollection _Entities;
        #endregion

        //
        // Public
        // --------------------------------------------------------------------

        #region Properties
        public DataEntityCollection Entities => _Entities;
        /// <summary>
        /// Not serialized; a loaded source has an empty ModelUid until it is set again.
        /// </summary>
        [XmlIgnore] public Guid ModelUid { get; set; }
        /// <summary>
        /// Not serialized; restored when the source is inserted into a connection's collection.
        /// </summary>
        [XmlIgnore] public Connection Connection { get; set; }
        #endregion

        //
        // Construction
        //
        public DataSource()
        {
            _Entities = new DataEntityCollection(this);
        }

        protected DataSource(DataSource original)
            : base(original)
        {
            // The clone shares the original's connection; entities are copied into a new
            // collection owned by the clone.
            this.Connection = original.Connection;
            _Entities = new DataEntityCollection(this, original.Entities);

        }

        //
        // Implementation
        //

        public IConnection GetConnection() { return Connection; }

        /// <summary>
        /// Returns a new list, so changes to it do not reach Entities.
        /// </summary>
        public IList<IDataEntity> GetEntities()
        {
            //
            // Convert the collection of source entities to data entities.
            //
            return Entities.Cast<IDataEntity>().ToList();

        }

        public IDataSource GetDataSource() { return this; }

        protected override DataSource DoClone()
        {
            return new DataSource(this);
        }
    }

    
}
