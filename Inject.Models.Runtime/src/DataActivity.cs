/*
 * Extends a phase with mapping and filter lists. Each list is created with this phase as its
 * parent, so a copy gets fresh lists bound to the copy rather than to the original. The phase
 * blocks when any of its operations blocks or, once it has two or more mappings, when any mapping
 * blocks.
 */
using System.Linq;
using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
    public abstract class DataActivity : Phase
    {
        private readonly PhaseMappingCollection _Mappings;
        private readonly PhaseFilterCollection _Filters;

        [XmlArrayItem(ElementName = "Mapping")]
        public PhaseMappingCollection Mappings
        {
            get { return _Mappings; }
        }

        [XmlArrayItem(ElementName="Filter")]
        public PhaseFilterCollection Filters
        {
            get { return _Filters; }
        }

        public override bool IsBlocking
        {
            get { return base.IsBlocking || (Mappings.Count > 1 ? Mappings.Any(m => m.IsBlocking) : false); }
        }

        protected DataActivity(DataActivity original) : base(original)
        {
            _Mappings = new PhaseMappingCollection(this, original.Mappings);
            _Filters = new PhaseFilterCollection(this, original.Filters);
        }

        protected DataActivity()
        {
            _Mappings = new PhaseMappingCollection(this);
            _Filters = new PhaseFilterCollection(this);
        }
    }
}
