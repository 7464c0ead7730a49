/*
 * Exported through MEF as the IDelegateTemplateFactory for DataEntityDeleteRowsTrigger, with a
 * display name and id as metadata.
 */
using System;
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Inject.Models.Runtime;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	[Export(typeof(IDelegateTemplateFactory))]
	[ExportMetadata("Type", typeof(DataEntityDeleteRowsTrigger))]
	[ExportMetadata("Name", "Delete Rows Trigger Template")]
	[ExportMetadata("Id", "ABADA14B-91AC-4CE9-8B2F-3EDB67218AB5")]
	public class DataEntityDeleteRowsTriggerTemplateFactory
		: IDelegateTemplateFactory
	{
		#region Methods

		public IDelegateTemplate Create(object item)
		{
			// An item of any other type arrives at the template constructor as null.
			return new DataEntityDeleteRowsTriggerTemplate(item as MappingElementTrigger<DataEntity, DataEntityMapping>);
		}

		#endregion
	}
}
