using System.Xml.Serialization;
using Inject.Models.Modeler;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Link between two classifiers, resolved through the owning model on demand.
    /// </summary>
    public abstract class ClassifierRelationship<TRelationship> : Relationship<TRelationship, Classifier>, IRelationshipElement<TRelationship, Classifier>
        where TRelationship : IRelationshipElement
    {
        public ClassifierRelationship()
        {

        }

        public ClassifierRelationship(ClassifierRelationship<TRelationship> original) : base(original)
        {

        }

        /// <summary>
        /// Resolved by Uid on each read; null when the link is not in a model. Setting null throws,
        /// since value.Uid is read.
        /// </summary>
        [XmlIgnore]
        public Classifier From
        {
            get 
            {
                return Model != null ? Model.Find<Classifier>(FromUid) : null; 
            }
            set 
            {
                if (FromUid != value.Uid)
                {
                    FromUid = value.Uid;
                }
            }
        }

        /// <summary>
        /// Same rules as From: looked up per read, null without a model, and a null value throws.
        /// </summary>
        [XmlIgnore]
        public Classifier To
        {
            get 
            {
                return Model != null ? Model.Find<Classifier>(ToUid) : null; 
            }
            set 
            {
                if (ToUid != value.Uid)
                {
                    ToUid = value.Uid;
                }
            }
        }

        /// <summary>
        /// Set by the owning collection on insert; not serialized, so it must be restored after
        /// loading.
        /// </summary>
        [XmlIgnore]
        public Model Model { get; set; }
    }
}
