/*
 * Turns raw strings into typed property values and back, with one field object per entity
 * property. DataFieldCollection walks an entity's properties in Ordinal order, so a field's
 * position in the list follows that order. It picks one of four field kinds: strings pass through
 * with no conversion, and other types go through a Converter that uses culture and format. Either
 * kind may first cut its text out with a RegexMatch when the property has an Expression. Culture
 * comes from the connection's Language and falls back to the current culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Framework.Converters;
using Framework.Reflection;

namespace Framework.Application.Data
{
    public class DataField : IDataField
    {
        private readonly Converter _Converter;
        private readonly Object _Default;

        private Converter Converter
        {
            get
            {
                return _Converter;
            }
        }

        private Object Default
        {
            get
            {
                return _Default;
            }
        }

        public DataField(IDataProperty property)
        {
            Type targetType = property.PropertyType;
            
            _Converter = GetConverter(targetType, GetCulture(property.GetDataSource().GetConnection().Language), property.Format);

            if (!property.IsNullable)
            {
                _Default = targetType.GetDefault();
            }
        }

        private Converter GetConverter(Type targetType, CultureInfo culture, String format)
        {
            // With no format the converter relies on culture alone; with a format, the same format
            // string is given for both the string side and the target side.
            if (String.IsNullOrEmpty(format))
            {
                return new Converter(typeof(String), targetType, culture);
            }
            else
            {
                return new Converter(typeof(String), format, targetType, format, culture);
            }
        }

        public static CultureInfo GetCulture(String language)
        {
            if (!String.IsNullOrEmpty(language))
            {
                // A non-empty name becomes a specific culture, so a neutral name such as "fr"
                // gives a regional culture rather than a neutral one.
                return CultureInfo.CreateSpecificCulture(language);
            }
            else
            {
                return CultureInfo.CurrentCulture;
            }
        }

        public virtual Object Convert(String value)
        {
            Object val;

            // An empty value, or one that fails to parse, is not an error. It becomes Default, for
            // example "abc" into int gives 0, or null when the property is nullable.
            if (String.IsNullOrEmpty(value) || !Converter.TryConvert(value, out val))
            {
                val = Default;
            }

            return val;
        }

        public String ConvertBack(Object value)
        {
            Object val;

            // Null input, a failed conversion or a null result all give an empty string rather
            // than null.
            if (value == null || !Converter.TryConvertBack(value, typeof(String), out val) || val == null)
                return string.Empty;

            return val.ToString();
        }
    }

    public class DataRegexField : DataField
    {
        private readonly RegexMatch _Regex;

        public RegexMatch Regex
        {
            get
            {
                return _Regex;
            }
        }

        public DataRegexField(IDataProperty property, RegexMatch regex)
            :
            base(property)
        {
            _Regex = regex;
        }

        public override Object Convert(String value)
        {
            // The regex runs on the raw text first, and only the extracted text reaches the base
            // conversion, which replaces it with Default when it is empty or cannot be parsed.
            return base.Convert(Regex.Match(value));
        }
    }

    public class DataStringField : IDataField
    {
        public virtual Object Convert(String value)
        {
            return value;
        }

        public String ConvertBack(Object value)
        {
            // A value that is not a String gives null through the as cast.
            return value as String;
        }
    }

    public class DataRegexStringField : DataStringField
    {
        private readonly RegexMatch _Regex;

        private RegexMatch Regex
        {
            get
            {
                return _Regex;
            }
        }

        public DataRegexStringField(RegexMatch regex)
        {
            _Regex = regex;
        }

        public override Object Convert(String value)
        {
            // The extracted text is returned as the field value with no further conversion.
            return Regex.Match(value);
        }
    }

    public class DataFieldCollection : List<IDataField>
    {
        public DataFieldCollection(IDataEntity entity)
        {
            this.Build(entity);
        }

        private void Build(IDataEntity entity)
        {
            foreach (IDataProperty property in entity.GetProperties().OrderBy(p => p.Ordinal))
            {
                String pattern = property.Expression;
                Type type = property.PropertyType;
                
                // String properties never get a Converter; only the pattern decides between the
                // plain and regex variants.
                bool hasPattern = !String.IsNullOrEmpty(pattern);

                if (type == typeof(String))
                {
                    if (hasPattern)
                    {
                        this.Add(new DataRegexStringField(this.Create(pattern)));
                    }
                    else
                    {
                        this.Add(new DataStringField());
                    }
                }
                else
                {
                    if (hasPattern)
                    {
                        this.Add(new DataRegexField(property, this.Create(pattern)));
                    }
                    else
                    {
                        this.Add(new DataField(property));
                    }
                }
            }
        }

        private RegexMatch Create(String pattern)
        {
            UInt16 group = 1, error = 0;

            // A quoted pattern carries its group and error numbers after it, as
            // "pattern",group,error. For "(\d+)",2,0 the last comma gives error 0, the next gives
            // group 2, and stripping the quotes leaves (\d+). An unquoted pattern is used whole,
            // with group 1 and error 0.
            if (pattern.StartsWith("\""))
            {
                Int32 ie = pattern.LastIndexOf(',');
                // A trailing part that is not a number, or is out of UInt16 range, makes
                // Convert.ToUInt16 throw.
                error = System.Convert.ToUInt16(pattern.Substring(ie + 1));
                pattern = pattern.Substring(0, ie);

                Int32 ig = pattern.LastIndexOf(',');
                group = System.Convert.ToUInt16(pattern.Substring(ig + 1));
                pattern = pattern.Substring(0, ig);

                pattern = pattern.Substring(1, Math.Max(0, pattern.LastIndexOf('\"') - 1));
            }

            return new RegexMatch(pattern, group, error, true);
        }
    }
}
