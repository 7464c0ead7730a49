/*
 * MEF-exported IDelegateTemplateFactory whose metadata ties it to DataEntityAddRowsTrigger. Create
 * builds a DataEntityAddRowsTriggerTemplate, and an item of any other type reaches the template as
 * null.
 */
using Framework.Application.Data;
using Inject.Models.Runtime;
using Inject.Models;
using System;
using System.ComponentModel.Composition;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    [Export(typeof(IDelegateTemplateFactory))]
    [ExportMetadata("Name", "Add Rows Trigger Template")]
    [ExportMetadata("Type", typeof(DataEntityAddRowsTrigger))]
    [ExportMetadata("Id", "631642A4-6181-47A1-B9EF-E099756022DC")]
    public class DataEntityAddRowsTriggerTemplateFactory : IDelegateTemplateFactory
    {
        public IDelegateTemplate Create(object item)
        {
            return new DataEntityAddRowsTriggerTemplate(item as MappingElementTrigger<DataEntity, DataEntityMapping>);
        }
    }
}
