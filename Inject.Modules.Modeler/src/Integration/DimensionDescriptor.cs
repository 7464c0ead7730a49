/*
 * Exposes a Dimension to the property grid under the name "Dimension". It adds a read-only Model
 * Id in the Stereotype category to the members of ModelElementDescriptor.
 */
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Integration;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Inject.Modules.Modeler.Integration
{
    [DisplayName("Dimension")]
    public class DimensionDescriptor : ModelElementDescriptor<Dimension>
    {
        [Category("Stereotype")]
        [DisplayName("Model Id")]
        public string ModelId
        {
            get
            {
                return Item.ModelId;
            }
        }

        public DimensionDescriptor(Dimension dimension)
            : base(dimension)
        {

        }
    }
}
