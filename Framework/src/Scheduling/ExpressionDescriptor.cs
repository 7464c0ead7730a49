using System;
using System.Globalization;
using System.Linq;

namespace Framework.Scheduling
{
    /// <summary>
    /// English description of a cron expression (second minute hour day-of-month month
    /// day-of-week [year]; five fields mean no seconds), e.g. "0 0 9 ? 1/2 2#3" gives "At 09:00,
    /// on the third Monday of the month, every 2 months".
    /// </summary>
    public class ExpressionDescriptor
    {
        private static readonly string[] Ordinals = { "first", "second", "third", "fourth", "fifth" };
        private static readonly DateTimeFormatInfo Names = CultureInfo.InvariantCulture.DateTimeFormat;
        private readonly string _Expression;
        private readonly Options _Options;

        public ExpressionDescriptor(string expression) : this(expression, new Options()) { }

        public ExpressionDescriptor(string expression, Options options)
        {
            _Expression = expression;
            _Options = options;
        }

        public string GetDescription(DescriptionTypeEnum type)
        {
            if (string.IsNullOrWhiteSpace(_Expression))
                return string.Empty;
            try
            {
                var f = Split(_Expression);
                string text;
                switch (type)
                {
                    case DescriptionTypeEnum.TIMEOFDAY: text = TimeOfDay(f); break;
                    case DescriptionTypeEnum.SECONDS: text = Field(f[0], "second", v => v + " seconds past the minute"); break;
                    case DescriptionTypeEnum.MINUTES: text = Field(f[1], "minute", v => v + " minutes past the hour"); break;
                    case DescriptionTypeEnum.HOURS: text = Field(f[2], "hour", v => Time(v, "0", "0")); break;
                    case DescriptionTypeEnum.DAYOFMONTH: text = DayOfMonth(f[3]); break;
                    case DescriptionTypeEnum.MONTH: text = Month(f[4]); break;
                    case DescriptionTypeEnum.DAYOFWEEK: text = DayOfWeek(f[5]); break;
                    case DescriptionTypeEnum.YEAR: text = Year(f[6]); break;
                    default: text = TimeOfDay(f) + DayOfMonth(f[3]) + DayOfWeek(f[5]) + Month(f[4]) + Year(f[6]); break;
                }
                return Case(text.TrimStart(',', ' '));
            }
            catch (Exception e)
            {
                if (_Options.ThrowExceptionOnParseError)
                    throw new FormatException("Invalid cron expression: " + _Expression, e);
                return "An error occurred when generating the expression description: " + e.Message;
            }
        }

        private static string[] Split(string expression)
        {
            var f = expression.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (f.Count == 5)
                f.Insert(0, "0");
            if (f.Count == 6)
                f.Add("*");
            if (f.Count != 7)
                throw new FormatException("A cron expression has 5 to 7 fields.");
            return f.ToArray();
        }

        private static bool IsNumber(string field)
        {
            return field.All(char.IsDigit);
        }

        private static string Time(string hour, string minute, string second)
        {
            var time = int.Parse(hour).ToString("00") + ":" + int.Parse(minute).ToString("00");
            return second == "0" ? time : time + ":" + int.Parse(second).ToString("00");
        }

        private static string TimeOfDay(string[] f)
        {
            if (IsNumber(f[0]) && IsNumber(f[1]) && IsNumber(f[2]))
                return "At " + Time(f[2], f[1], f[0]);
            var parts = new[]
            {
                f[0] == "0" ? "" : Field(f[0], "second", v => "at " + v + " seconds past the minute"),
                f[1] == "0" && !IsNumber(f[2]) ? "" : Field(f[1], "minute", v => "at " + v + " minutes past the hour"),
                f[2] == "*" && f[1] != "*" && !IsNumber(f[1]) ? "" : Field(f[2], "hour", v => "at " + Time(v, "0", "0"))
            };
            return string.Join(", ", parts.Where(p => p.Length > 0));
        }

        /// <summary>
        /// "*" every unit, "a/b" every b units (from a when a is not the first), "a-b" a through b,
        /// "a,b,c" a, b and c, a single value as named.
        /// </summary>
        private static string Field(string field, string unit, Func<string, string> name)
        {
            if (field == "*" || field == "?")
                return "every " + unit;
            var step = field.Split('/');
            if (step.Length == 2)
            {
                var every = step[1] == "1" ? "every " + unit : "every " + int.Parse(step[1]) + " " + unit + "s";
                return step[0] == "*" || step[0] == "0" || step[0] == "1" ? every : every + ", starting " + name(step[0]);
            }
            var range = field.Split('-');
            if (range.Length == 2)
                return name(range[0]) + " through " + name(range[1]);
            return List(field.Split(',').Select(name).ToArray());
        }

        private static string List(string[] items)
        {
            return items.Length == 1 ? items[0] : string.Join(", ", items.Take(items.Length - 1)) + " and " + items.Last();
        }

        private static string DayOfMonth(string field)
        {
            if (field == "*" || field == "?")
                return "";
            if (field == "L")
                return ", on the last day of the month";
            if (field == "LW")
                return ", on the last weekday of the month";
            if (field.EndsWith("W"))
                return ", on the weekday nearest day " + int.Parse(field.TrimEnd('W')) + " of the month";
            if (field.Contains('/'))
                return ", " + Field(field, "day", v => "on day " + int.Parse(v) + " of the month");
            return ", on day " + Field(field, "day", v => int.Parse(v).ToString()) + " of the month";
        }

        private string DayOfWeek(string field)
        {
            if (field == "*" || field == "?")
                return "";
            if (field.Contains('#'))
            {
                var nth = field.Split('#');
                return ", on the " + Ordinals[int.Parse(nth[1]) - 1] + " " + Day(nth[0]) + " of the month";
            }
            if (field.Length > 1 && field.EndsWith("L"))
                return ", on the last " + Day(field.TrimEnd('L')) + " of the month";
            var text = Field(field, "day of the week", Day);
            return field.Contains('-') || field.Contains('/') ? ", " + text : ", only on " + text;
        }

        private string Day(string value)
        {
            int day;
            if (!int.TryParse(value, out day))
                return Names.DayNames[Array.FindIndex(Names.AbbreviatedDayNames, n => string.Equals(n, value, StringComparison.OrdinalIgnoreCase))];
            return Names.DayNames[(_Options.DayOfWeekStartIndexZero ? day : day - 1) % 7];
        }

        private static string Month(string field)
        {
            if (field == "*")
                return "";
            var text = Field(field, "month", v =>
            {
                int month;
                return int.TryParse(v, out month) ? Names.MonthNames[month - 1]
                    : Names.MonthNames[Array.FindIndex(Names.AbbreviatedMonthNames, n => string.Equals(n, v, StringComparison.OrdinalIgnoreCase))];
            });
            return field.Contains('-') || field.Contains('/') ? ", " + text : ", only in " + text;
        }

        private static string Year(string field)
        {
            if (field == "*")
                return "";
            var text = Field(field, "year", v => int.Parse(v).ToString());
            return field.Contains('-') || field.Contains('/') ? ", " + text : ", only in " + text;
        }

        private string Case(string text)
        {
            if (text.Length == 0)
                return text;
            switch (_Options.CasingType)
            {
                case CasingTypeEnum.LowerCase: return text.ToLowerInvariant();
                case CasingTypeEnum.Title: return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(text);
                default: return char.ToUpperInvariant(text[0]) + text.Substring(1);
            }
        }
    }
}
