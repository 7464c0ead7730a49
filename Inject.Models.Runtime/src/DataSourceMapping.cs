using Framework.Application;
using System;
using System.Linq;
namespace Inject.Models.Runtime
{
    /// <summary>
    /// Source mapping that ties a data source, by provider, connection and source name, to a model,
    /// and owns the entity mappings beneath it.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class DataSourceMapping : TriggeredMappingElement<DataSource, DataSourceMapping>
    {
        #region Properties
        public Guid ModelUid { get; set; }
        public string ProviderUid { get; set; }
        public Guid ConnectionUid { get; set; }
        public string SourceName { get; set; }
        public DataEntityMappingCollection Entities => _Entities;
        #endregion

        #region Fields
        //--------------------------------------------------------------------
        // Private
        //--------------------------------------------------------------------

        //
        // Entity mapping collection.
        // --------------------------------------------------------------------
        private readonly DataEntityMappingCollection _Entities;
        #endregion

        [System.Xml.Serialization.XmlIgnore]
        public DataMapping Mapping { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public Connection Connection
        {
            get
            {
                // Searches every connection of every provider in the owning application; null when
                // none matches, and SingleOrDefault throws if two connections share the uid. Needs
                // Mapping and its Application set first.
                return (from p in Mapping.Application.Providers
                        from s in p.Connections
                        where s.Uid == ConnectionUid
                        select s).SingleOrDefault();
            }
        }

        //
        // Protected
        // --------------------------------------------------------------------
        protected DataSourceMapping(DataSourceMapping original)
          : base(original)
        {
            ModelUid = original.ModelUid;
            ProviderUid = original.ProviderUid;
            ConnectionUid = original.ConnectionUid;
            SourceName = original.SourceName;

            // Entity mappings are rebuilt under the clone, so the copy never shares child items
            // with the original.
            _Entities = new DataEntityMappingCollection(this, original.Entities);

        }

        public DataSourceMapping()
        {
            // The collection is created here so Entities is never null, even right after
            // deserialization.
            _Entities = new DataEntityMappingCollection(this);
        }

        protected override DataSourceMapping DoClone()
        {
            return new DataSourceMapping(this);
        }



    }


}
