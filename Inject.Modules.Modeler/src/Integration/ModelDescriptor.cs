using System.ComponentModel;
using Inject.Models.Modeler;
namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Property-sheet descriptor shown as "Model" for the model itself.
    /// </summary>
    [DisplayName("Model")]
    public class ModelDescriptor:ModelElementDescriptor<Model>
    {
        public ModelDescriptor(Model model):base(model)
        {

        }
    }
}
