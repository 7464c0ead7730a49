/*
 * Exposes two on/off flags over one shared "Format" entry in the trigger's Arguments. Each flag
 * stores a NumberStyles combination there and reads it back by a bit test through the private
 * Style getter. Because both flags write the same entry, enabling one replaces the other's value,
 * and disabling either sets the entry to null.
 */
using System.Globalization;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	public class StringDecimalConverterTemplate : DataPropertyConverterTriggerTemplate
	{
		#region Properties ########################################################

			public bool Currency
			{
				get
				{
					// NumberStyles.Currency includes AllowThousands, so after Currency is set,
					// AllowThousands also reads true.
					return Style != null ? (Style.Value & NumberStyles.Currency) == NumberStyles.Currency : false;
				}

				set
				{
					if(value)
					{
						Item.Arguments["Format"] = NumberStyles.Currency;
					}

					else
					{
						Item.Arguments["Format"] = null;
					}
				}
			}

			public bool AllowThousands
			{
				get
				{
					return Style != null ? (Style.Value & NumberStyles.AllowThousands) == NumberStyles.AllowThousands : false;
				}

				set
				{
					if(value)
					{
						// This is NumberStyles.Float plus AllowThousands. It lacks
						// AllowCurrencySymbol and other Currency bits, so Currency then reads
						// false.
						Item.Arguments["Format"] = NumberStyles.AllowLeadingWhite
							| NumberStyles.AllowTrailingWhite
							| NumberStyles.AllowLeadingSign
							| NumberStyles.AllowDecimalPoint
							| NumberStyles.AllowThousands
							| NumberStyles.AllowExponent;
					}

					else
					{
						// Clears the entry even when Currency set it.
						Item.Arguments["Format"] = null;
					}
				}
			}

		#endregion ################################################################
		#region Private ############################################################

			/// <summary>
			/// Null means no format is stored; the argument holds null, a NumberStyles value or, in a
			/// reopened solution, its number.
			/// </summary>
			private NumberStyles? Style
			{
				get
				{
					var format = Item.Arguments["Format"];
					// Convert.ToInt32 accepts a boxed enum or a plain number, so either stored
					// form yields the same style.
					return format == null ? (NumberStyles?)null : (NumberStyles)System.Convert.ToInt32(format);
				}
			}

		#endregion ################################################################

		#region Constructor #######################################################

			public StringDecimalConverterTemplate(MappingElementTrigger<DataProperty, DataPropertyMapping> item, bool convertBack)
				: base(item, convertBack)
			{
			}
		
		#endregion ################################################################
	}
}
