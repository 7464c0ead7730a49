/*
 * MEF export of an IDelegateTemplateFactory for PropertyRegexReplaceTransform. Create wraps the
 * item in a PropertyRegexReplaceTransformTemplate; an item of another type arrives there as null.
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
    [ExportMetadata("Type", typeof(PropertyRegexReplaceTransform))]
    [ExportMetadata("Name", "Property Regex Replacement Template")]
    [ExportMetadata("Id", "63934AE4-6916-449C-8B57-AFD0F634D043")]
    public class PropertyRegexReplaceTransformTemplateFactory : IDelegateTemplateFactory
    {
        public IDelegateTemplate Create(object item)
        {
            return new PropertyRegexReplaceTransformTemplate(item as ModelElementOperation<Inject.Models.Modeler.Property>);
        }
    }
}
