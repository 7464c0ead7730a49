/*
 * Edits a date-add transform on a property. Culture, Scope and Value are read from and written to
 * the transform's Arguments dictionary. Cultures offers the languages to choose from, headed by a
 * current-culture entry.
 */
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Properties;
using System.Collections.Generic;

namespace Inject.Modules.Compiler.Presentation
{
    public class PropertyDateAddTransformTemplate : ModelElementTransformTemplate<Inject.Models.Modeler.Property>
    {
        public string Culture
        {
            get { return Item.Arguments["Culture"] as string; }
            set
            {
                // The argument is written only when the new culture differs from the stored one.
                if (value != (Item.Arguments["Culture"] as string))
                {
                    Item.Arguments["Culture"] = value;
                }
            }
        }

        public DateScope Scope
        {
            get
            {
                object scope = Item.Arguments["Scope"];

                // A missing Scope argument reads as the DateScope value zero rather than failing
                // the cast.
                return scope != null ? (DateScope)scope : 0;
            }
            set { Item.Arguments["Scope"] = value; }
        }

        public int Value
        {
            get
            {
                object value = Item.Arguments["Value"];

                // Likewise, a null "Value" argument reads as 0.
                return value != null ? (int)value : 0;
            }
            set { Item.Arguments["Value"] = value; }
        }

        public IEnumerable<Language> Cultures
        {
            get
            {
                var languages = new List<Language>(Language.GetLanguages());
                // The list is rebuilt on every read. A language with an empty code, labelled with
                // the CurrentCulture resource, is put first, ahead of the languages from
                // Language.GetLanguages.
                languages.Insert(0, new Language(string.Empty, Resources.CurrentCulture));

                return languages;
            }
        }

        public PropertyDateAddTransformTemplate(ModelElementOperation<Inject.Models.Modeler.Property> item)
            : base(item)
        {
        }
    }
}
