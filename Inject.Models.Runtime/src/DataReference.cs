using System.Linq;
using System.Xml.Serialization;
using Framework;
using Framework.Application.Data;
namespace Inject.Models.Runtime
{
    public class DataReference : DataElement<DataReference>, IDataReference
    {
        #region Properties
        public string SourceName { get; set; }
        public string TargetName { get; set; }
        [XmlIgnore] public DataProperty Source
        {
            get
            {
                // Null when the reference is detached, or when no property of the association's
                // source matches SourceName.
                return
                  Association == null ?
                  null : Association.Source.Properties.Where(p => p.Identifier == SourceName).SingleOrDefault();
            }
        }

        [XmlIgnore] public DataProperty Target
        {
            get
            {
                // Same lookup as Source, against the association's target properties and
                // TargetName.
                return
                  Association == null ?
                  null : Association.Target.Properties.Where(p => p.Identifier == TargetName).SingleOrDefault();
            }
        }

        [XmlIgnore] public DataAssociation Association { get; set; }
        #endregion

        //
        // Construction
        //
        public DataReference() { }

        protected DataReference(DataReference original)
          : base(original)
        {
            // The clone keeps pointing at the original association until a collection insert
            // reassigns it.
            Association = original.Association;
            SourceName = original.SourceName;
            TargetName = original.TargetName;
        }

        //
        // IDataReference
        //
        public IDataProperty GetSource() { return Source; }
        public IDataProperty GetTarget() { return Target; }
        /// <summary>
        /// Throws when Association is unset, unlike Source and Target, which return null.
        /// </summary>
        public IDataSource GetDataSource() { return Association.GetDataSource(); }

        protected override DataReference DoClone()
        {
            return new DataReference(this);
        }
    }
}
