/*
 * Registers through MEF an IDelegateTemplateFactory for PropertyDateAddTransform. Create wraps the
 * item in a PropertyDateAddTransformTemplate and passes null on for items of another type.
 */
using Framework.Application.Data;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;
using System;
using System.ComponentModel.Composition;

namespace Inject.Modules.Compiler.Presentation
{
    [Export(typeof(IDelegateTemplateFactory))]
    [ExportMetadata("Type", typeof(PropertyDateAddTransform))]
    [ExportMetadata("Name", "Property Date Add Transformation Template")]
    [ExportMetadata("Id", "E24423C5-7B7D-4635-85F0-57A30EC47833")]
    public class PropertyDateAddTransformTemplateFactory : IDelegateTemplateFactory
    {
        public IDelegateTemplate Create(object item)
        {
            return new PropertyDateAddTransformTemplate(item as ModelElementOperation<Inject.Models.Modeler.Property>);
        }
    }
}
