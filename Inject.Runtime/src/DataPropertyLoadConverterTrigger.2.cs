/*
 * Defines a trigger that runs after selection when the source completes. It converts a selected
 * item's property value in place, using the converter's ConvertBack toward the property's type.
 */
using Framework.Application.Data;
using Framework.Converters;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
	public class DataPropertyLoadConverterTrigger : Trigger<DataProperty>, IDataPropertyConverterTrigger
	{
		private readonly IConverter _Converter;
		IConverter Converter
		{
			get
			{
				return _Converter;
			}
		}

		public DataPropertyLoadConverterTrigger(string label, int priority, DataProperty property, IConverter converter)
			: base(property, TriggerTask.SourceComplete, TriggerEvent.AfterSelection, label, priority)
		{
			_Converter = converter;
		}

		protected override void Action(DataProperty property, object sender, object arg)
		{
			IItem item = arg as IItem;
			// Any arg that is not an IItem leaves the value untouched.
			if (item != null)
			{
				item[property.PropertyUid] = Converter.ConvertBack(item[property.PropertyUid], property.PropertyType);
			}
		}
	}
}
