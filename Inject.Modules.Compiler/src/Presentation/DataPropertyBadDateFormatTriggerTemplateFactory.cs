/*
 * Exported through MEF as the IDelegateTemplateFactory for DataPropertyBadDateFormatTrigger,
 * carrying a display name and id as metadata; Create wraps each given item in a new
 * DataPropertyBadDateFormatTriggerTemplate.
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
	[ExportMetadata("Type", typeof(DataPropertyBadDateFormatTrigger))]
	[ExportMetadata("Name", "Property Bad Date Format Trigger Template")]
	[ExportMetadata("Id", "5E8E31F4-5F78-4B0F-BFB4-B1A587A6C5D6")]
	public class DataPropertyBadDateFormatTriggerTemplateFactory
		: IDelegateTemplateFactory
	{
		#region Methods

		public IDelegateTemplate Create(object item)
		{
			// The as cast turns an item that is not a MappingElementTrigger<DataProperty,
			// DataPropertyMapping> into null before it reaches the template.
			return new DataPropertyBadDateFormatTriggerTemplate(item as MappingElementTrigger<DataProperty, DataPropertyMapping>);
		}

		#endregion
	}
}
