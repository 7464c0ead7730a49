/*
 * Exposes the settings of a bad-number-format trigger on a data property mapping as bindable
 * properties. Each one reads from and writes to the trigger's Arguments dictionary under the keys
 * "Culture", "Format", "UseDefault" and "Default". The target type is taken once from the
 * mapping's PropertyDataType; it serves as TargetType for ITypeAdapter and as the source of the
 * default value. Currency and AllowThousands share the one "Format" key, so setting either
 * replaces the other's value, and clearing either removes the style altogether. Both getters test
 * their flags against the shared Style.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Framework.Application.Infrastructure;
using Framework.Reflection;
using Inject.Models;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
	public class DataPropertyBadDecimalFormatTriggerTemplate
            : MappingElementTriggerTemplate<DataProperty, DataPropertyMapping>, ITypeAdapter
	{
		#region Fields

		private readonly Type _TargetType;

		#endregion

		#region Properties


	    public Type TargetType
	    {
            get { return _TargetType; }
	    }

        public string Culture
        {
            get { return Item.Arguments["Culture"] as string; }
            set
            {
                if (value != (Item.Arguments["Culture"] as string))
                    Item.Arguments["Culture"] = value;
            }
        }

		public bool Currency
		{
			get
			{
			    var style = Style;

			    // Example: after Currency is set, AllowThousands also reads true, because
			    // NumberStyles.Currency includes the AllowThousands flag.
			    return style.HasValue && (style.Value & NumberStyles.Currency) == NumberStyles.Currency;
			}
			set
			{
				if (value)
					Item.Arguments["Format"] = NumberStyles.Currency;
				else
					Item.Arguments["Format"] = null;
			}
		}

        public bool AllowThousands
		{
			get
			{
                var style = Style;

                return style.HasValue && (style.Value & NumberStyles.AllowThousands) == NumberStyles.AllowThousands;
			}
			set
			{
				// This combination is NumberStyles.Float plus AllowThousands; it lacks
				// AllowCurrencySymbol, so Currency then reads false.
				if (value)
                    Item.Arguments["Format"] = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent;
				else
                    Item.Arguments["Format"] = null;
			}
		}

        public bool UseDefault
        {
            get
            {
                var value = Item.Arguments["UseDefault"];

                return value == null ? false : (bool)value;
            }
            set
            {
                Item.Arguments["UseDefault"] = value;

                if (value)
                    Item.Arguments["Default"] = TargetType.GetDefault();
                else
                    Item.Arguments["Default"] = null;

                // The stored default changes along with the flag, so bound editors are told to
                // reread Value.
                RaisePropertyChanged(() => Value);
            }
        }

        public object Value
        {
            get
            {
                return Item.Arguments["Default"];
            }
            set
            {
                // Writes are dropped while UseDefault is true; != on object compares references,
                // so a boxed number equal to the stored one is still written.
                if (UseDefault == false && value != Item.Arguments["Default"])
                    Item.Arguments["Default"] = value;
            }
        }

        public IEnumerable<Language> Cultures
        {
            get
            {
                var cultures = new List<Language>(Language.GetLanguages());

                cultures.Insert(0, new Language(String.Empty, Properties.Resources.CurrentCulture));

                return cultures;
            }
        }

        private NumberStyles? Style
        {
            // A null "Format" means no style is chosen, so every style flag reads false; a reopened
            // solution holds the style as its number.
            get { var format = Item.Arguments["Format"]; return format == null ? (NumberStyles?)null : (NumberStyles)Convert.ToInt32(format); }
        }

	    #endregion

		#region Constructors

		public DataPropertyBadDecimalFormatTriggerTemplate(MappingElementTrigger<DataProperty, DataPropertyMapping> item)
            : base(item)
        {
            _TargetType = (Item.Element as DataPropertyMapping).PropertyDataType;
        }

		#endregion
	}
}
