namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Framework.Converters;
    using Inject.Models.Runtime;
    using Inject.Modules.Compiler.Properties;

    public class IntegerStringConverterTemplate : DataPropertyConverterTriggerTemplate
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
                    // Each sample number fits its type's range. For example, 123 fits sbyte (max
                    // 127) and 12345 fits short (max 32767). 123456789 is used for 32- and 64-bit
                    // types.
                    var culture = string.IsNullOrEmpty(Culture) ? CultureInfo.CurrentCulture : CultureInfo.CreateSpecificCulture(Culture);
                    if (SourceType == typeof(byte)) return new ByteToString().Convert((byte)123, Format, culture);
                    if (SourceType == typeof(sbyte)) return new SByteToString().Convert((sbyte)123, Format, culture);
                    if (SourceType == typeof(short)) return new ShortToString().Convert((short)12345, Format, culture);
                    if (SourceType == typeof(ushort)) return new UShortToString().Convert((ushort)12345, Format, culture);
                    if (SourceType == typeof(long)) return new LongToString().Convert((long)123456789, Format, culture);
                    if (SourceType == typeof(ulong)) return new ULongToString().Convert((ulong)123456789, Format, culture);
                    if (SourceType == typeof(int)) return new IntToString().Convert((int)123456789, Format, culture);
                    // Any other source type, including uint, falls through to the uint sample.
                    return new UIntToString().Convert((uint)123456789, Format, culture);
                }
                catch { return Resources.FormatException; }
            }
        }

        public IntegerStringConverterTemplate(MappingElementTrigger<DataProperty, DataPropertyMapping> item, bool convertBack) : base(item, convertBack)
        {
        }

        private IEnumerable<Tuple<string, string>> GetFormats()
        {
            var formats = TypeFormatCollection.IntegerFormats;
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
