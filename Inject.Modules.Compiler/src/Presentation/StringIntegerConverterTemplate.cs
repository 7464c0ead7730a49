/*
 * Offers the integer counterpart of the decimal flags. HexNumber and AllowThousands each store a
 * NumberStyles combination in the trigger's single "Format" argument and read it back by a bit
 * test through the private Style getter. Setting either flag overwrites the entry, and clearing
 * either sets it to null.
 */
using System.Globalization;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	public class StringIntegerConverterTemplate : DataPropertyConverterTriggerTemplate
	{
		#region Properties ########################################################

			public bool HexNumber
			{
				get
				{
					// HexNumber combines AllowLeadingWhite, AllowTrailingWhite and
					// AllowHexSpecifier. The thousands combination lacks AllowHexSpecifier, so
					// neither value the setters store makes both flags read true.
					return Style != null ? (Style.Value & NumberStyles.HexNumber) == NumberStyles.HexNumber : false;
				}

				set
				{
					if(value)
					{
						Item.Arguments["Format"] = NumberStyles.HexNumber;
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
						// This is NumberStyles.Integer plus AllowThousands, with no hex specifier,
						// so HexNumber reads false afterwards.
						Item.Arguments["Format"] = NumberStyles.AllowLeadingWhite
							| NumberStyles.AllowTrailingWhite
							| NumberStyles.AllowLeadingSign
							| NumberStyles.AllowThousands;
					}

					else
					{
						// Clears the entry even when HexNumber set it.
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
					// Either stored form, enum or number, converts to the same style through
					// Convert.ToInt32.
					return format == null ? (NumberStyles?)null : (NumberStyles)System.Convert.ToInt32(format);
				}
			}

		#endregion ################################################################

		#region Constructor #######################################################

			public StringIntegerConverterTemplate(MappingElementTrigger<DataProperty, DataPropertyMapping> item, bool convertBack)
				: base(item, convertBack)
			{
			}
		
		#endregion ################################################################
	}
}
