/*
 * Exposes an Axis to the property grid under the display name "Axis," adding nothing to the
 * generic base.
 */
using System.ComponentModel;
using Inject.Models.Modeler;
namespace Inject.Modules.Modeler.Integration
{
    [DisplayName("Axis")]
    public class AxisDescriptor:ModelElementDescriptor<Axis>
    {
        public AxisDescriptor(Axis axis):base(axis)
        {

        }
    }
}
