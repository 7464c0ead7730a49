namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Inject.Models.Runtime;
    using Inject.Modules.Compiler.Properties;

    /// <summary>
    /// A converter whose format is picked from its type's list or typed, with a sample written in
    /// the chosen format and culture (integers, decimals and dates).
    /// </summary>
    public abstract class FormatConverterTriggerTemplate : DataPropertyConverterTriggerTemplate
    {
        public IEnumerable<Tuple<string, string>> Formats { get { return GetFormats(); } }

        public string NewFormat
        {
            get { return Format; }
            set
            {
                // Typed text is ignored when it is empty or equals a listed label (Item2). Any
                // other text becomes Format.
                if ((string.IsNullOrEmpty(value)) || (Formats.Count(t => t.Item2 == value) != 0)) return;
                Format = value;
            }
        }

        public string Result
        {
            get
            {
                try
                {
                    var culture = string.IsNullOrEmpty(Culture) ? CultureInfo.CurrentCulture : CultureInfo.CreateSpecificCulture(Culture);
                    return Sample(culture);
                }
                catch { return Resources.FormatException; }
            }
        }

        protected FormatConverterTriggerTemplate(MappingElementTrigger<DataProperty, DataPropertyMapping> item, bool convertBack) : base(item, convertBack)
        {
        }

        /// <summary>
        /// The type's formats, a new list on each call.
        /// </summary>
        protected abstract List<Tuple<string, string>> ListFormats();

        /// <summary>
        /// A sample value of the type written with Format in the culture.
        /// </summary>
        protected abstract string Sample(CultureInfo culture);

        private IEnumerable<Tuple<string, string>> GetFormats()
        {
            var formats = ListFormats();
            var format = Format;
            // A custom Format that is not listed goes first so the current choice stays
            // selectable.
            if (!string.IsNullOrEmpty(format) && formats.Count(t => t.Item1 == format) == 0) formats.Insert(0, new Tuple<string, string>(Format, Format));
            return formats;
        }

        protected override void RaiseCultureChanged()
        {
            RaisePropertyChanged(() => Result);
        }

        /// <summary>
        /// A format change alters both the list and the sample. A culture change alters only the
        /// sample.
        /// </summary>
        protected override void RaiseFormatChanged()
        {
            RaisePropertyChanged(() => Formats);
            RaisePropertyChanged(() => Result);
        }
    }
}
