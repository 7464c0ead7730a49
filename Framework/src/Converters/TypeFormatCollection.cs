using System;
using System.Collections.Generic;
using System.Globalization;

namespace Framework.Converters
{
    /// <summary>
    /// The format strings offered per type: Item1 the .NET format string, Item2 its label. Each call
    /// returns a new list, since callers insert their own format first.
    /// </summary>
    public static class TypeFormatCollection
    {
        public static List<Tuple<string, string>> IntegerFormats
        {
            get { return List("G", "General", "N0", "Number", "D", "Decimal", "X", "Hexadecimal"); }
        }

        public static List<Tuple<string, string>> DecimalFormats
        {
            get { return List("G", "General", "N2", "Number", "F2", "Fixed point", "E", "Scientific", "P", "Percent", "C", "Currency"); }
        }

        public static List<Tuple<string, string>> GuidFormats
        {
            get { return List("D", "Hyphens", "N", "Digits", "B", "Braces", "P", "Parentheses", "X", "Hexadecimal"); }
        }

        /// <summary>
        /// The date and time patterns of the language's culture (the current culture when none is given).
        /// </summary>
        public static List<Tuple<string, string>> GetDateFormats(string language)
        {
            var format = (String.IsNullOrEmpty(language) ? CultureInfo.CurrentCulture : CultureInfo.GetCultureInfo(language)).DateTimeFormat;
            return List(format.ShortDatePattern, "Short date", format.LongDatePattern, "Long date",
                format.ShortDatePattern + " " + format.LongTimePattern, "Date and time", format.LongTimePattern, "Time",
                format.SortableDateTimePattern, "Sortable");
        }

        private static List<Tuple<string, string>> List(params string[] pairs)
        {
            var list = new List<Tuple<string, string>>();
            for (int i = 0; i < pairs.Length; i += 2)
                list.Add(new Tuple<string, string>(pairs[i], pairs[i + 1]));
            return list;
        }
    }
}
