/*
 * Editor template for converting an integer property to text. It offers the integer format list
 * and builds a preview by formatting a fixed sample number of the actual source type with the
 * chosen format and culture.
 */
namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Framework.Converters;
    using Inject.Models.Runtime;

    public class IntegerStringConverterTemplate : FormatConverterTriggerTemplate
    {
        public IntegerStringConverterTemplate(MappingElementTrigger<DataProperty, DataPropertyMapping> item, bool convertBack) : base(item, convertBack)
        {
        }

        protected override List<Tuple<string, string>> ListFormats()
        {
            // Returns the list from TypeFormatCollection.IntegerFormats as it is.
            return TypeFormatCollection.IntegerFormats;
        }

        protected override string Sample(CultureInfo culture)
        {
            // The sample size matches the type: 123 for byte and sbyte, 12345 for the 16-bit
            // types, and 123456789 for the larger types. Any source type not tested here, such as
            // uint, falls through to the UIntToString converter.
            if (SourceType == typeof(byte)) return new ByteToString().Convert((byte)123, Format, culture);
            if (SourceType == typeof(sbyte)) return new SByteToString().Convert((sbyte)123, Format, culture);
            if (SourceType == typeof(short)) return new ShortToString().Convert((short)12345, Format, culture);
            if (SourceType == typeof(ushort)) return new UShortToString().Convert((ushort)12345, Format, culture);
            if (SourceType == typeof(long)) return new LongToString().Convert((long)123456789, Format, culture);
            if (SourceType == typeof(ulong)) return new ULongToString().Convert((ulong)123456789, Format, culture);
            if (SourceType == typeof(int)) return new IntToString().Convert((int)123456789, Format, culture);
            return new UIntToString().Convert((uint)123456789, Format, culture);
        }
    }
}
