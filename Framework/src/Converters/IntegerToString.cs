using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Framework.Converters
{
    /// <summary>
    /// Writes an integer with the format given as parameter (the culture's general number format
    /// when none), as ByteToString does for bytes.
    /// </summary>
    public abstract class IntegerToString<T> : ValueConverter<T, string> where T : IFormattable
    {
        public override string Convert(T value, object parameter, CultureInfo culture)
        {
            var format = parameter as string;
            return value.ToString(string.IsNullOrEmpty(format) ? null : format, culture.NumberFormat);
        }

        public override bool TryConvert(T value, object parameter, CultureInfo culture, out string result)
        {
            try
            {
                result = Convert(value, parameter, culture);
                return true;
            }
            catch
            {
                result = null;
                return false;
            }
        }
    }

    [Export(typeof(IValueConverter))]
    [ExportMetadata("Id", "D4726F56-55BF-4FC8-BBD5-3C98E646BD2F")]
    [ExportMetadata("Name", "SByte To String Converter")]
    [ExportMetadata("Source", typeof(sbyte))]
    [ExportMetadata("Target", typeof(string))]
    public class SByteToString : IntegerToString<sbyte>
    {
    }

    [Export(typeof(IValueConverter))]
    [ExportMetadata("Id", "D93E05DE-4EA1-42D1-8372-63A98376F4BE")]
    [ExportMetadata("Name", "Short To String Converter")]
    [ExportMetadata("Source", typeof(short))]
    [ExportMetadata("Target", typeof(string))]
    public class ShortToString : IntegerToString<short>
    {
    }

    [Export(typeof(IValueConverter))]
    [ExportMetadata("Id", "710402FB-E726-4339-A654-F38C7EBAED10")]
    [ExportMetadata("Name", "UShort To String Converter")]
    [ExportMetadata("Source", typeof(ushort))]
    [ExportMetadata("Target", typeof(string))]
    public class UShortToString : IntegerToString<ushort>
    {
    }

    [Export(typeof(IValueConverter))]
    [ExportMetadata("Id", "2DB9F630-DA07-457F-AE0A-556F54DA7716")]
    [ExportMetadata("Name", "Int To String Converter")]
    [ExportMetadata("Source", typeof(int))]
    [ExportMetadata("Target", typeof(string))]
    public class IntToString : IntegerToString<int>
    {
    }

    [Export(typeof(IValueConverter))]
    [ExportMetadata("Id", "B52FAEE9-15F6-4C40-B6DB-312AEE94777A")]
    [ExportMetadata("Name", "UInt To String Converter")]
    [ExportMetadata("Source", typeof(uint))]
    [ExportMetadata("Target", typeof(string))]
    public class UIntToString : IntegerToString<uint>
    {
    }

    [Export(typeof(IValueConverter))]
    [ExportMetadata("Id", "E8C08C36-E4E9-44C2-A108-2CEC3F72B001")]
    [ExportMetadata("Name", "Long To String Converter")]
    [ExportMetadata("Source", typeof(long))]
    [ExportMetadata("Target", typeof(string))]
    public class LongToString : IntegerToString<long>
    {
    }

    [Export(typeof(IValueConverter))]
    [ExportMetadata("Id", "B04BB32F-134A-4CC2-B617-20C1B7D5A3CE")]
    [ExportMetadata("Name", "ULong To String Converter")]
    [ExportMetadata("Source", typeof(ulong))]
    [ExportMetadata("Target", typeof(string))]
    public class ULongToString : IntegerToString<ulong>
    {
    }
}
