/*
 * An UnpivotMapping ties a source property of its Unpivot's From classifier to a target chosen by
 * Type. The To getter depends on Type, so setting ToUid alone does not decide the target.
 */
using System;

using System.Linq;
using System.Xml.Serialization;

namespace Inject.Models.Modeler
{
    public class UnpivotMapping : Relationship<UnpivotMapping, Property>
    {
        public UnpivotMappingType Type { get; set; }

        public object Value { get; set; }

        [XmlIgnore()]
        public Property From
        {
            get
            {
                if (Unpivot == null || Unpivot.From == null) return null;
                return Unpivot.From.Properties.SingleOrDefault(p => p.Uid == FromUid);
            }
            set
            {
                if (FromUid != value.Uid) FromUid = value.Uid;
            }
        }

        [XmlIgnore()]
        public Property To
        {
            get
            {
                // With Type None, or with no owning Unpivot, there is no target whatever ToUid
                // holds.
                if ((Type == UnpivotMappingType.None) || Unpivot == null) return null;

                // Value mappings always target the Unpivot's Value property and ignore ToUid. All
                // other types search the Unpivot's To classifier by ToUid.
                if (Type == UnpivotMappingType.Value)
                    return Unpivot.Value;
                
                if (Unpivot.To == null)
                    return null;
                
                return Unpivot.To.Properties.SingleOrDefault(p => p.Uid == ToUid);
            }
            set
            {
                if (ToUid != value.Uid) ToUid = value.Uid;
            }
        }

        [XmlIgnore()]
        public Unpivot Unpivot { get; set; }

        public UnpivotMapping()
        {
        }

        public UnpivotMapping(UnpivotMapping original)
            : base(original)
        {
            Type = original.Type;
        }

        protected override UnpivotMapping DoClone()
        {
            return new UnpivotMapping(this);
        }

    }
}
