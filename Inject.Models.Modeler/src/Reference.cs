/*
 * A Reference pairs a property of its Association's From classifier with a property of its To
 * classifier, by Uid. From and To resolve these on each read and return null while the Association
 * or the relevant classifier is unset. ReferenceCollection sets the Association back-reference.
 */
using System.Linq;
using System.Xml.Serialization;

namespace Inject.Models.Modeler
{
    public class Reference : Relationship<Reference, Property>
    {

        [XmlIgnore()]
        public Property From
        {
            get
            {
                if (Association == null || Association.From == null) return null;
                // A Uid with no match gives null. Two properties with the same Uid make
                // SingleOrDefault throw.
                return Association.From.Properties.SingleOrDefault(p => p.Uid == FromUid);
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
                if (Association == null || Association.To == null) return null;
                return Association.To.Properties.SingleOrDefault(p => p.Uid == ToUid);
            }
            set
            {
                if (ToUid != value.Uid) ToUid = value.Uid;
            }
        }

        [XmlIgnore()]
        public Association Association { get; set; }

        public Reference()
        {
        }

        public Reference(Reference original)
            : base(original)
        {

        }

        protected override Reference DoClone()
        {
            return new Reference(this);
        }
    }
}
