using System.Xml.Serialization;
using Inject.Models.Modeler;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Link between two model elements held by Uid, so the ends survive serialization without
    /// object references.
    /// </summary>
    public abstract class Relationship<TRelationship, TTarget> : ModelElement<TRelationship>, IRelationshipElement
        where TRelationship : IRelationshipElement
        where TTarget : class , IModelElement
    {
        public Relationship()
        {

        }

        /// <summary>
        /// Copies only the end Uids; a copied link still points at the same target elements.
        /// </summary>
        protected Relationship(Relationship<TRelationship, TTarget> original)
            : base(original)
        {
            FromUid = original.FromUid;
            ToUid = original.ToUid;
        }

        public System.Guid FromUid { get; set; }

        public System.Guid ToUid { get; set; }
   }
}
