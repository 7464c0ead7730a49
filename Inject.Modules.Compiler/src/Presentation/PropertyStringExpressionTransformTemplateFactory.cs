/*
 * Exports, through MEF metadata, a factory that builds the string expression template for
 * PropertyStringExpressionTransform items. Create casts its argument with as, so an item of any
 * other type reaches the template constructor as null.
 */
using System;
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    [ExportMetadata("Id"   , "9ED3BDBD-FC2A-4DAB-8DAF-CAB51FB1BCFD")]
    [ExportMetadata("Name" , "Property String Expression Transformation Template")]
    [ExportMetadata("Type" , typeof(PropertyStringExpressionTransform))]
    [Export(typeof(IDelegateTemplateFactory))]
    public class PropertyStringExpressionTransformTemplateFactory : IDelegateTemplateFactory
    {
        #region methods
        public IDelegateTemplate Create(object item)
        {
            return new PropertyStringExpressionTransformTemplate(item as ModelElementOperation<Property>);
        }
        #endregion
    }
}
