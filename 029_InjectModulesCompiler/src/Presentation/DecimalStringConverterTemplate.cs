namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Framework.Converters;
    using Inject.Models.Runtime;
    using Inject.Modules.Compiler.Properties;

    /// <summary>
    /// Decimal to text: the format list and a sample, as IntegerStringConverterTemplate does for
    /// integers.
    /// </summary>
    public class DecimalStringConverterTemplate : DataPropertyConverterTriggerTemplate
    {
        public IEnumerable<Tuple<string, string>> Formats { get { return GetFormats(); } }

        public string NewFormat
        {
            get { return Format; }
            set
            {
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
                    return 1234567.891m.ToString(Format, culture);
                }
                catch { return Resources.FormatException; }
            }
        }

        public DecimalStringConverterTemplate(MappingElementTrigger<DataProperty, DataPropertyMapping> item, bool convertBack) : base(item, convertBack)
        {
        }

        private IEnumerable<Tuple<string, string>> GetFormats()
        {
            var formats = TypeFormatCollection.DecimalFormats;
            var format = Format;
            if (!string.IsNullOrEmpty(format) && formats.Count(t => t.Item1 == format) == 0) formats.Insert(0, new Tuple<string, string>(Format, Format));
            return formats;
        }

        protected override void RaiseCultureChanged()
        {
            RaisePropertyChanged(() => Result);
        }

        protected override void RaiseFormatChanged()
        {
            RaisePropertyChanged(() => Formats);
            RaisePropertyChanged(() => Result);
        }
    }
}
