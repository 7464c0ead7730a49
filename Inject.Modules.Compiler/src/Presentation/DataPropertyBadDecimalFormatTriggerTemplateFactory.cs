/*
 * Exported through MEF as the IDelegateTemplateFactory for DataPropertyBadDecimalFormatTrigger,
 * with display name and id metadata; Create builds a DataPropertyBadDecimalFormatTriggerTemplate
 * around each item.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Expressions;
using Framework.Presentation;
using Framework.Reflection;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	[Export(typeof(IDelegateTemplateFactory))]
	[ExportMetadata("Type", typeof(DataPropertyBadDecimalFormatTrigger))]
	[ExportMetadata("Name", "Property Bad Number Format Trigger Template")]
	[ExportMetadata("Id", "0241EE57-B81B-469B-9AB9-834C6EC3391D")]
	public class DataPropertyBadDecimalFormatTriggerTemplateFactory
		: IDelegateTemplateFactory
	{
		#region Methods

		public IDelegateTemplate Create(object item)
		{
			// An item that is not a MappingElementTrigger<DataProperty, DataPropertyMapping>
			// becomes null through the cast and reaches the template constructor as null.
			return new DataPropertyBadDecimalFormatTriggerTemplate(item as MappingElementTrigger<DataProperty, DataPropertyMapping>);
		}

		#endregion
	}
}
