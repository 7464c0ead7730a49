using System.Xml.Serialization;
using Inject.Models.Modeler;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Classifier link that also owns a collection of references.
    /// </summary>
    public class Association : ClassifierRelationship<Association>
    {
        private readonly ReferenceCollection _References;

        public Association()
        {
            _References = new ReferenceCollection(this);
        }

        /// <summary>
        /// The reference collection is rebuilt with this association as its owner, seeded from the
        /// original's references.
        /// </summary>
        public Association(Association original) : base(original)
        {
            _References = new ReferenceCollection(this, original.References);
        }

        public ReferenceCollection References { get { return _References; } }

        protected override Association DoClone()
        {
            return new Association(this);
        }
    }
}
