/*
 * Backs the editor for a bad-date-format trigger by storing every setting in the trigger's
 * Arguments dictionary, under the keys Culture, Format, UseDefault, UseToday and Default.
 * UseDefault and UseToday are kept mutually exclusive, and each one also sets or clears the
 * Default argument. The list of offered date patterns depends on the chosen culture and on any
 * custom format. Changes to the culture, format or default raise a change notification for Formats
 * so the bound list refreshes.
 */
namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using Framework.Converters;
    using Inject.Models;
    using Inject.Models.Runtime;
    using Inject.Modules.Compiler.Properties;

    public class DataPropertyBadDateFormatTriggerTemplate : MappingElementTriggerTemplate<DataProperty, DataPropertyMapping>
    {
        public string Culture
        {
            get { return Item.Arguments["Culture"] as string; }
            set
            {
                // An unchanged value returns early, so no notification is raised when nothing
                // changed.
                if (value == (Item.Arguments["Culture"] as string)) return;
                Item.Arguments["Culture"] = value;
                RaiseCultureChanged();
            }
        }

        public string Format
        {
            get { return Item.Arguments["Format"] as string; }
            set
            {
                if (value == (Item.Arguments["Format"] as string)) return;
                Item.Arguments["Format"] = value;
                RaiseFormatChanged();
            }
        }

        public bool UseDefault
        {
            get
            {
                var value = Item.Arguments["UseDefault"];
                // A missing or null argument reads as false rather than failing the unboxing cast.
                return value == null ? false : (bool)value;
            }
            set
            {
                // Turning the flag on clears UseToday and sets Default to DateTime's default
                // value. Turning it off sets Default to null even if UseToday is on.
                Item.Arguments["UseDefault"] = value;
                if(value)
                {
                    Item.Arguments["UseToday"] = false;
                    Item.Arguments["Default"] = default(DateTime);
                }
                else Item.Arguments["Default"] = null;

                RaisePropertyChanged(() => UseToday);
                RaisePropertyChanged(() => Default);
            }
        }

        public bool UseToday
        {
            get
            {
                var value = Item.Arguments["UseToday"];
                return value == null ? false : (bool)value;
            }
            set
            {
                // This mirrors UseDefault: turning it on clears UseDefault and stores today's
                // date, with no time part, as Default.
                Item.Arguments["UseToday"] = value;
                if(value)
                {
                    Item.Arguments["UseDefault"] = false;
                    Item.Arguments["Default"] = DateTime.Today;
                }
                else Item.Arguments["Default"] = null;

                RaisePropertyChanged(() => UseDefault);
                RaisePropertyChanged(() => Default);
            }
        }

        public object Default
        {
            get { return Item.Arguments["Default"]; }
            set
            {
                // Edits are ignored while UseDefault is set. Because both sides are object, the ==
                // test compares references, so a new boxed value always gets through.
                if (UseDefault || (value == Item.Arguments["Default"])) return;
                Item.Arguments["Default"] = value;
                RaiseFormatChanged();
            }
        }

        public IEnumerable<Language> Cultures
        {
            get
            {
                var languages = new List<Language>(Language.GetLanguages());
                // The entry with an empty name goes first and stands for the current culture,
                // which matches GetFormats treating an empty Culture as
                // CultureInfo.CurrentCulture.
                languages.Insert(0, new Language(string.Empty, Resources.CurrentCulture));
                return languages;
            }
        }

        public IEnumerable<string> Formats { get { return GetFormats(); } }

        public string Text
        {
            set
            {
                // Free text typed into the editor becomes the Format only when it is non-empty and
                // is not already one of the offered patterns.
                if ((string.IsNullOrEmpty(value)) || (Formats.Count(f => f == value) != 0)) return;
                Format = value;
            }
        }

        public DataPropertyBadDateFormatTriggerTemplate(MappingElementTrigger<DataProperty, DataPropertyMapping> item) : base(item)
        {
        }

        private IEnumerable<string> GetFormats()
        {
            // CreateSpecificCulture resolves a neutral name to a specific culture. It throws on a
            // name it does not recognise.
            var culture = string.IsNullOrEmpty(Culture) ? CultureInfo.CurrentCulture : CultureInfo.CreateSpecificCulture(Culture);
            var formats = new List<string>(culture.DateTimeFormat.GetAllDateTimePatterns());
            var format = Format;
            // A custom format that is not among the culture's patterns is put first, so the
            // current selection stays in the list.
            if(!string.IsNullOrEmpty(format) && formats.Count(f => f == format) == 0) formats.Insert(0, Format);
            return formats;
        }

        private void RaiseCultureChanged() { RaisePropertyChanged(() => Formats); }

        private void RaiseFormatChanged() { RaisePropertyChanged(() => Formats); }
    }
}
