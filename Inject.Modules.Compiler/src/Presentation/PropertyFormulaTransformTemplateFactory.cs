/*
 * Exported via MEF as the IDelegateTemplateFactory for PropertyFormulaTransform. Create builds a
 * PropertyFormulaTransformTemplate from the item, which becomes null when it is not a property
 * operation.
 */
using Framework.Application.Data;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;
using System.ComponentModel.Composition;

namespace Inject.Modules.Compiler.Presentation
{
    [Export(typeof(IDelegateTemplateFactory))]
    [ExportMetadata("Type", typeof(PropertyFormulaTransform))]
    [ExportMetadata("Name", "Property Formula Transformation Template")]
    [ExportMetadata("Id", "DFD6B582-2D20-4A8D-B429-F2363DA381AA")]
    public class PropertyFormulaTransformTemplateFactory : IDelegateTemplateFactory
    {
        public IDelegateTemplate Create(object item)
        {
            return new PropertyFormulaTransformTemplate(item as ModelElementOperation<Inject.Models.Modeler.Property>);
        }
    }
}
