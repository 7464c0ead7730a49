/*
 * Holds one editable column row of a fixed-length file and writes each change through to its
 * DataProperty. Changing Type replaces the type information but keeps the size. It also clears the
 * format, reloads the format choices and raises change notices for the dependent numeric and
 * string flags. Precision and Scale push against each other so that precision stays above scale.
 * Text lets the user pick a format by its display text or type a new one, which is added to the
 * list and becomes the format.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Framework.Presentation;
using Framework.Reflection;
using Inject.Models;
using Inject.Models.Runtime;
using Framework.Converters;

namespace Inject.Providers.FixedLength
{
    public class FixedLengthColumnViewModel : ListViewItemModel<DataProperty>
    {
        /// <summary>
        /// Shared by every instance and filled once by the static constructor with one converted
        /// type per DataType value.
        /// </summary>
        private static readonly List<Type> _Types = new List<Type>();

        private readonly Connection _Connection;
        private List<Tuple<string, string>> _Formats;
        private string _Text;

        private Connection Connection { get { return _Connection; } }

        static FixedLengthColumnViewModel()
        {
            foreach (var e in Enum.GetValues(typeof(DataType)))
            {
                _Types.Add(Inject.Models.Modeler.DataTypeConverter.Convert((DataType)e));
            }
        }

        public FixedLengthColumnViewModel(Connection connection, DataProperty item)
            : base(item)
        {
            _Connection = connection;
            Formats = GetFormats();
        }

        public string Name
        {
            get { return Item.Name; }
            set
            {
                if (Item.Name != value)
                {
                    Item.Name = value;
                    Item.Identifier = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        public IEnumerable<Type> Types
        {
            // Sorted by type name on every read.
            get { return _Types.OrderBy(t => t.Name); }
        }

        public Type Type
        {
            get { return Item.TypeInfo.Type; }
            set
            {
                if (Item.TypeInfo.Type != value)
                {
                    // Size is read before the new type information replaces the old one, so the
                    // width survives a type change.
                    var size = Size;
                    Item.TypeInfo = TypeInfo.Create(value);
                    Item.TypeInfo.Size = size;
                    // Cleared first so that GetFormats sees no format and adds no custom entry
                    // carried over from the old type.
                    Format = null;
                    Formats = GetFormats();                   
                    RaisePropertyChanged(() => IsString);
                    RaisePropertyChanged(() => IsDecimal);
                    RaisePropertyChanged(() => Precision);
                    RaisePropertyChanged(() => Scale);
                    RaisePropertyChanged(() => MaximumPrecision);
                    RaisePropertyChanged(() => MaximumScale);
                }
            }
        }

        public int Size
        {
            get { return Item.TypeInfo == null ? 0 : Item.TypeInfo.Size; }
            set
            {
                if (Item.TypeInfo.Size != value)
                {
                    Item.TypeInfo.Size = value;
                    RaisePropertyChanged(() => Size);
                }
            }
        }

        public int Precision
        {
            get { var numeric = Item.TypeInfo as NumericTypeInfo; return numeric == null ? 0 : numeric.Precision; }
            set
            {
                var numeric = Item.TypeInfo as NumericTypeInfo;
                if (numeric != null && numeric.Precision != value)
                {
                    var scale = Scale;
                    // Precision is kept above scale. Example: scale 2 and a new precision of 2
                    // gives precision 3. Zero or negative values pass unchanged.
                    if (value <= scale && value > 0)
                    {
                        value = scale + 1;
                    }
                    numeric.Precision = value;
                }
            }
        }

        public int Scale
        {
            get { var numeric = Item.TypeInfo as NumericTypeInfo; return numeric == null ? 0 : numeric.Scale; }
            set
            {
                var numeric = Item.TypeInfo as NumericTypeInfo;
                if (numeric != null && numeric.Scale != value)
                {
                    var precision = Precision;
                    // Scale is kept below precision. Example: precision 5 and a new scale of 7
                    // gives scale 4. Zero passes unchanged.
                    if (value >= precision && value > 0)
                    {
                        value = precision - 1;
                    }
                    numeric.Scale = value;
                }
            }
        }

        public bool IsString { get { return Type == typeof(string); } }

        public bool IsDecimal { get { return Type.IsFloating(); } }

        public int MaximumPrecision
        {
            get { var numeric = Item.TypeInfo as NumericTypeInfo; return numeric == null ? 0 : numeric.MaximumPrecision; }
        }

        public int MaximumScale
        {
            get { var numeric = Item.TypeInfo as NumericTypeInfo; return numeric == null ? 0 : numeric.MaximumScale; }
        }

        public List<Tuple<string, string>> Formats
        {
            get { return _Formats; }
            set { _Formats = value; RaisePropertyChanged(() => Formats); }
        }

        public string Format
        {
            get { return Item.Format; }
            set
            {
                if (Item.Format != value)
                {
                    Item.Format = value;
                    RaisePropertyChanged(() => Format);
                }
            }
        }

        public string Text
        {
            get
            {
                // The display text is looked up once and cached. SingleOrDefault expects at most
                // one entry per format key.
                if (string.IsNullOrEmpty(_Text))
                {
                    var f = Formats.SingleOrDefault(t => t.Item1 == Format);
                    if (f != null)
                    {
                        _Text = f.Item2;
                    }
                }
                return _Text;
            }
            set
            {
                // Text that matches no display text is added at the front as both key and text and
                // becomes the Format. Example: typing "0.000" adds ("0.000", "0.000") and sets
                // Format to "0.000".
                if (!string.IsNullOrEmpty(value) && Formats.Count(t => t.Item2 == value) == 0)
                {
                    Formats.Insert(0, new Tuple<string, string>(value, value));
                    Format = value;
                }
                _Text = value;
            }
        }

        private List<Tuple<string, string>> GetFormats()
        {
            List<Tuple<string, string>> formats;
            var type = Type;
            // Checked in order: floating types, then integers, then date and time, where the
            // formats follow the connection's language; any other type gets an empty list.
            if (type.IsFloating())
            {
                formats = TypeFormatCollection.DecimalFormats;
            }
            else if (type.IsInteger())
            {
                formats = TypeFormatCollection.IntegerFormats;
            }
            else if (type == typeof(System.DateTime) || type == typeof(System.TimeSpan))
            {
                formats = TypeFormatCollection.GetDateFormats(Connection.Language);
            }
            else
            {
                formats = new List<Tuple<string, string>>();
            }
            var format = Item.Format;
            // A stored format missing from the list is added at the front so it can still be shown
            // and selected.
            if (!string.IsNullOrEmpty(format) && (!formats.Any(t => t.Item1 == format)))
            {
                formats.Insert(0, new Tuple<string, string>(format, format));
            }
            return formats;
        }

    }
}
