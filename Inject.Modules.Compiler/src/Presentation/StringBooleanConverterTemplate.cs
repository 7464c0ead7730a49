/*
 * Adds no members of its own: the constructor passes the mapping trigger and the convertBack flag
 * unchanged to DataPropertyConverterTriggerTemplate.
 */
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	public class StringBooleanConverterTemplate : DataPropertyConverterTriggerTemplate
	{
		#region Constructor #######################################################

			public StringBooleanConverterTemplate(MappingElementTrigger<DataProperty, DataPropertyMapping> item, bool convertBack)
				: base(item, convertBack)
			{
			}
		
		#endregion ################################################################
	}
}
