/*
 * Wraps a Localization for a property grid and shows its stored language code as a Language
 * object, edited through a LanguageComboBox under the Stereotype category.
 */
using System.Linq;
using System.ComponentModel;

using Inject.Models;
using Inject.Models.Runtime;

using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Infrastructure.Controls;

namespace Inject.Modules.Compiler.Integration
{
	[DisplayName("Localization")]
    public class LocalizationDescriptor : ElementDescriptor<Localization>
    {
        public LocalizationDescriptor(Localization element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        [Category("Stereotype")]
        [DisplayName("Language")]
        [Editor(typeof(LanguageComboBox), typeof(LanguageComboBox))]
        public Language Language
        {
            // Looks the stored code up in Language.GetLanguages(); a code with no matching entry
            // gives null.
            get { return Language.GetLanguages().FirstOrDefault(c => c.Code == Item.Language); }
            set 
            {
                // Setting the same code again neither writes nor raises a change notification;
                // value must be non-null because its Code is read.
                if (Item.Language != value.Code)
                {
                    Item.Language = value.Code;
                    NotifyPropertyChanged(() => Language);
                }
            }
        }
    }
}
