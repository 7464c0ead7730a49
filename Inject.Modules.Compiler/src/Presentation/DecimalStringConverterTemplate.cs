namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Framework.Converters;
    using Inject.Models.Runtime;

    /// <summary>
    /// Decimal to text: the format list and a sample, as IntegerStringConverterTemplate does for
    /// integers.
    /// </summary>
    public class DecimalStringConverterTemplate : FormatConverterTriggerTemplate
    {
        public DecimalStringConverterTemplate(MappingElementTrigger<DataProperty, DataPropertyMapping> item, bool convertBack) : base(item, convertBack)
        {
        }

        protected override List<Tuple<string, string>> ListFormats()
        {
            return TypeFormatCollection.DecimalFormats;
        }

        protected override string Sample(CultureInfo culture)
        {
            return 1234567.891m.ToString(Format, culture);
        }
    }
}
