/*
 * Exported through MEF as the IDelegateTemplateFactory whose Type metadata is
 * PropertyValueSwitchTransform. Create wraps the item in a PropertyValueSwitchTransformTemplate,
 * passing null when it is not a property operation.
 */
using Framework.Application.Data;
using Framework.Reflection;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;
using System;
using System.ComponentModel.Composition;

namespace Inject.Modules.Compiler.Presentation
{
    [Export(typeof(IDelegateTemplateFactory))]
    [ExportMetadata("Name", "Property value switch Template")]
    [ExportMetadata("Id", "497E76AE-BCB3-448C-8C7F-57FBAFEC3862")]
    [ExportMetadata("Type", typeof(PropertyValueSwitchTransform))]
    public class PropertyValueSwitchTransformTemplateFactory : IDelegateTemplateFactory
    {
        public IDelegateTemplate Create(object item)
        {
            return new PropertyValueSwitchTransformTemplate(item as ModelElementOperation<Inject.Models.Modeler.Property>);
        }
    }
}
