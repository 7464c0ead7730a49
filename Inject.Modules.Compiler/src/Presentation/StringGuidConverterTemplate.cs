/*
 * Editor template for converting between strings and Guid values. It offers the Guid format list,
 * with any custom Format not already in that list shown first as a pair whose two items are both
 * the format string.
 */
namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Framework.Converters;
    using Inject.Models.Runtime;

    public class StringGuidConverterTemplate : DataPropertyConverterTriggerTemplate
    {
        public IEnumerable<Tuple<string, string>> Formats { get { return GetFormats(); } }

        public StringGuidConverterTemplate(MappingElementTrigger<DataProperty, DataPropertyMapping> item, bool convertBack = false) : base(item, convertBack)
        {
        }

        private IEnumerable<Tuple<string, string>> GetFormats()
        {
            var formats = TypeFormatCollection.GuidFormats;
            var format = Format;
            // The match is against Item1 only, and the insert goes into the list that
            // TypeFormatCollection.GuidFormats returned.
            if(!string.IsNullOrEmpty(format) && formats.Count(t => t.Item1 == format) == 0) formats.Insert(0, new Tuple<string, string>(Format, Format));
            return formats;
        }
    }
}
