/*
 * Shows a model Property as "Foreign Key" and inherits every editable member from
 * PropertyDescriptor.
 */
using Inject.Models.Modeler;
using Inject.Modules.Modeler.Properties;
using System.ComponentModel;

namespace Inject.Modules.Modeler.Integration
{
    [DisplayName("Foreign Key")]
    public class ForeignKeyDescriptor : PropertyDescriptor
    {
        public ForeignKeyDescriptor(Property property)
            : base(property)
        {
        }
    }
}
