using System.ComponentModel.Composition;
using Framework.Application.Data;
using Inject.Models.Runtime;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// MEF export that opens the converter editor picked by ConverterTemplateFactory for a load
	/// converter trigger: the conversion runs back, from the property's type to the column's.
	/// </summary>
	[Export(typeof(IDelegateTemplateFactory))]
	[ExportMetadata("Type", typeof(DataPropertyLoadConverterTrigger))]
	[ExportMetadata("Name", "Property Load Converter Trigger Template")]
	[ExportMetadata("Id", "A21EECBD-9BD1-4E52-8E6A-331A4B73AC37")]
	public class DataPropertyLoadConverterTriggerTemplateFactory
		: IDelegateTemplateFactory
	{
		#region Methods

		public IDelegateTemplate Create(object item)
		{
			return new ConverterTemplateFactory().Create(item as MappingElementTrigger<DataProperty, DataPropertyMapping>, true);
		}

		#endregion
	}
}
