namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Framework.Converters;
    using Inject.Models.Runtime;

    /// <summary>
    /// Text to and from dates: the culture's date patterns and today written with the chosen one.
    /// </summary>
    public class StringDateTimeConverterTemplate : FormatConverterTriggerTemplate
    {
        public StringDateTimeConverterTemplate(MappingElementTrigger<DataProperty, DataPropertyMapping> item, bool convertBack) : base(item, convertBack)
        {
        }

        protected override List<Tuple<string, string>> ListFormats()
        {
            return TypeFormatCollection.GetDateFormats(Culture);
        }

        protected override string Sample(CultureInfo culture)
        {
            return DateTime.Now.ToString(Format, culture);
        }

        /// <summary>
        /// The date patterns are the culture's, so a culture change alters the list too.
        /// </summary>
        protected override void RaiseCultureChanged()
        {
            RaisePropertyChanged(() => Formats);
            base.RaiseCultureChanged();
        }
    }
}
