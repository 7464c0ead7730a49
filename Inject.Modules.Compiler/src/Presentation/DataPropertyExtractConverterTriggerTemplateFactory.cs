using System.ComponentModel.Composition;
using Framework.Application.Data;
using Inject.Models.Runtime;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// MEF export that opens the converter editor picked by ConverterTemplateFactory for an extract
	/// converter trigger: the conversion runs from the column's type to the property's.
	/// </summary>
	[Export(typeof(IDelegateTemplateFactory))]
	[ExportMetadata("Type", typeof(DataPropertyExtractConverterTrigger))]
	[ExportMetadata("Name", "Property Extract Converter Trigger Template")]
	[ExportMetadata("Id", "62D2924F-AADE-49FD-9CCD-416FF4DC2900")]
	public class DataPropertyExtractConverterTriggerTemplateFactory
		: IDelegateTemplateFactory
	{
		#region Methods

		public IDelegateTemplate Create(object item)
		{
			return new ConverterTemplateFactory().Create(item as MappingElementTrigger<DataProperty, DataPropertyMapping>, false);
		}

		#endregion
	}
}
