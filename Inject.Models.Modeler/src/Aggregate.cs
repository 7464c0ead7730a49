/*
 * An Aggregate links one property of its Aggregation's source classifier to one property of its
 * target classifier under an operator. Only the Uids are stored and serialized. From and To
 * resolve them on each read through the parent Aggregation, which AggregateCollection sets when
 * the item is inserted.
 */
using System.Linq;
using System.Xml.Serialization;

namespace Inject.Models.Modeler
{
    public class Aggregate : Relationship<Aggregate, Property>
    {
        public AggregateOperator Operator { get; set; }

        [XmlIgnore()]
        public Property From
        {
            get
            {
                if (Aggregation == null || Aggregation.From == null) return null;
                // FromUid may name the shared All placeholder, which belongs to no classifier, so
                // it is matched before searching From.Properties. If two properties there share
                // the Uid, SingleOrDefault throws.
                if (FromUid == Aggregation.All.Uid) return Aggregation.All; // Fake *
                return Aggregation.From.Properties.SingleOrDefault(p => p.Uid == FromUid);
            }
            set
            {
                // Only the Uid is stored, and a null value throws when its Uid is read.
                if (FromUid != value.Uid) FromUid = value.Uid;
            }
        }

        [XmlIgnore()]
        public Property To
        {
            get
            {
                if (Aggregation == null || Aggregation.To == null) return null;
                return Aggregation.To.Properties.SingleOrDefault(p => p.Uid == ToUid);
            }
            set
            {
                if (ToUid != value.Uid) ToUid = value.Uid; 
            }
        }

        [XmlIgnore()]
        public Aggregation Aggregation { get; set; }

        public Aggregate()
        {
        }

        public Aggregate(Aggregate original)
            : base(original)
        {
            // The Aggregation back-reference is not copied, so the copy resolves From and To only
            // once it is attached.
            Operator = original.Operator;
        }

        protected override Aggregate DoClone()
        {
            return new Aggregate(this);
        }
    }
}
