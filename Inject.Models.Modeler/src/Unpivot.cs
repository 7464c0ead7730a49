/*
 * An Unpivot operation names two properties of its target classifier by Uid, the pivot and the
 * value column. It also owns a collection of mappings parented to itself. Pivot and Value resolve
 * on each read against To and return null while To is unset.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Inject.Models.Modeler
{
    public class Unpivot : ClassifierOperation
    {
        private readonly UnpivotMappingCollection _Mapping;

        public Guid PivotUid { get; set; }

        public Guid ValueUid { get; set; }

        public UnpivotMappingCollection Mapping
        {
            get
            {
                return _Mapping;
            }
        }

        [XmlIgnore()]
        public Property Pivot
        {
            get
            {
                if (To == null) return null;
                return To.Properties.SingleOrDefault(p => p.Uid == PivotUid);
            }
            set
            {
                // Only the Uid is stored, and a null value throws when its Uid is read.
                if (PivotUid != value.Uid) PivotUid = value.Uid;
            }
        }

        [XmlIgnore()]
        public Property Value
        {
            get
            {
                if (To == null) return null;
                return To.Properties.SingleOrDefault(p => p.Uid == ValueUid);
            }
            set
            {
                if (ValueUid != value.Uid) ValueUid = value.Uid;
            }
        }

        public Unpivot()
        {
            _Mapping = new UnpivotMappingCollection(this);
        }

        public Unpivot(Unpivot original)
            : base(original)
        {
            PivotUid = original.PivotUid;
            ValueUid = original.ValueUid;
            // The copy gets its own mapping collection, parented to itself and built from the
            // original's mappings.
            _Mapping = new UnpivotMappingCollection(this, original.Mapping);
        }

        protected override ClassifierOperation DoClone()
        {
            return new Unpivot(this);
        }
    }
}
