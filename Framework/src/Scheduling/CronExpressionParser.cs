/*
 * Splits a space-separated cron expression into second, minute, hour, day-of-month, month and
 * day-of-week fields once, in the constructor. Properties then read those fields on demand,
 * re-parsing the raw string on every access with one of three helpers: ParseValue for one number,
 * ParseArray for a range or list, and ParseInterval for the step after '/'. A non-numeric field
 * such as "*" gives 0, an empty array or the default step rather than an error.
 */
using System;
using System.Linq;

namespace Framework.Scheduling
{
    public class CronExpressionParser
    {
        #region CronField enum

        /// <summary>
        /// Each member's number is its token's position in the expression and its index into
        /// _Fields.
        /// </summary>
        private enum CronField
        {
            Second = 0,
            Minute = 1,
            Hour = 2,
            DayOfMonth = 3,
            Month = 4,
            DayOfWeek = 5,
        }
        #endregion

        /// <summary>
        /// Number of tokens an expression must split into for its fields to be kept.
        /// </summary>
        private const int NumberOfFields = 6;
        private readonly string[] _Fields;

        public int Minute
        {
            get
            {
                return ParseValue(Fields[(int)CronField.Minute]);
            }
        }

        public int MinuteInterval
        {
            get
            {
                // Minute and hour steps default to 0 when absent, while day-of-month and month
                // steps default to 1.
                return ParseInterval(Fields[(int)CronField.Minute], 0);
            }
        }

        public int Hour
        {
            get
            {
                return ParseValue(Fields[(int)CronField.Hour]);
            }
        }

        public int HourInterval
        {
            get
            {
                return ParseInterval(Fields[(int)CronField.Hour], 0);
            }
        }

        /// <summary>
        /// Days of month: 1..31
        /// </summary> 
        public int DayOfMonth
        {
            get
            {
                return ParseValue(Fields[(int)CronField.DayOfMonth]);
            }
        }

        public int[] DaysOfMonth
        {
            get
            {
                return ParseArray(Fields[(int)CronField.DayOfMonth]);
            }
        }

        public bool LastDayOfMonth
        {
            get
            {
                // Only the exact string "L" matches; ParseValue reads it as 0 and ParseArray as an
                // empty array.
                return (Fields[(int)CronField.DayOfMonth] == "L");
            }
        }

        public int DayOfMonthInterval
        {
            get
            {
                return ParseInterval(Fields[(int)CronField.DayOfMonth], 1);
            }
        }

        /// <summary>
        /// Months of the year: 1..12
        /// </summary> 
        public int Month
        {
            get
            {
                return ParseValue(Fields[(int)CronField.Month]);
            }
        }

        public int MonthInterval
        {
            get
            {
                return ParseInterval(Fields[(int)CronField.Month], 1);
            }
        }


        /// <summary>
        /// Days of the week: 0..6 ,0 = Sunday
        /// </summary>
        public int DayOfWeek
        {
            get
            {
                return ParseValue(Fields[(int)CronField.DayOfWeek]);
            }
        }

        public int[] DaysOfWeek
        {
            get
            {
                return ParseArray(Fields[(int)CronField.DayOfWeek]);
            }
        }

        /// <summary>
        /// Ordinal Day of month like: Every 3rd Sunday of the month: 0#3 ; Every 1st day of the month: 1#1 ; Every 2nd day of the month: 2#1
        /// </summary>
        public Tuple<int, int> OrdinalDayOfMonth
        {
            get
            {
                string field = Fields[(int)CronField.DayOfWeek];
                // Item1 is the number before '#' and Item2 the one after, so "5#2" gives (5, 2); a
                // non-numeric side makes int.Parse throw.
                string[] tokens = field.Split('#');

                if (tokens.Length < 2)
                    return null;

                return new Tuple<int, int>(int.Parse(tokens[0]), int.Parse(tokens[1]));
            }
        }

        private string[] Fields
        {
            get
            {
                return _Fields;
            }
        }

        public CronExpressionParser(string expression)
        {
            _Fields = new string[NumberOfFields];

            Build(expression);
        }

        private void Build(string expression)
        {
            string[] fields;
            // A null or empty expression yields six empty fields, which the properties read as 0,
            // an empty array, the default step, false or null.
            if (string.IsNullOrEmpty(expression))
            {
                fields = new string[6] { "", "", "", "", "", "" };
            }
            else
            {
                fields = expression.Split(' ');
            }

            // Tokens are split on each single space, so the fields are stored only when there are
            // exactly six; "0 5 * * *" has five tokens, and a doubled space adds an empty one.
            if (fields.Length == NumberOfFields)
            {
                for (int i = 0; i < NumberOfFields; i++)
                {
                    Fields[i] = fields[i];
                }
            }
        }

        private int ParseValue(string part)
        {
            int value;

            if (!int.TryParse(part, out value))
            {
                value = 0;
            }

            return value;
        }

        private int[] ParseArray(string part)
        {
            string[] tokens;

            //example range:(0-4) 

            tokens = part.Split(new char[] { '-' });

            // A range is taken only when the part has exactly one '-'; "2-4" gives numberOfItems 4
            // - 2 + 1 = 3 and the result {2, 3, 4}.
            if (tokens.Length == 2)
            {
                int startRange = int.Parse(tokens[0]);
                int endRange = int.Parse(tokens[1]);

                int numberOfItems = endRange - startRange + 1;

                int[] result = new int[numberOfItems];

                int counter = 0;
                for (int i = startRange; i <= endRange; i++)
                {
                    result[counter] = i;
                    counter++;
                }

                return result;
            }

            // List tokens are split on ',' and each must parse as an integer, or int.Parse throws.
            tokens = part.Split(new char[] { ',' });

            // A single value such as "3" gives {3}, and one that is no number (such as "*" or "?")
            // an empty array. "1,3,5" gives {1,3,5}.
            int single;
            if (tokens.Length < 2)
                return int.TryParse(part, out single) ? new[] { single } : new int[0];

            return tokens.Select(s => int.Parse(s)).ToArray();
        }

        private int ParseInterval(string part, int defValue)
        {
            int value;

            //example interval: */2  =>every 2nd
            string[] tokens = part.Split(new char[] { '/' });

            if (tokens.Length < 2 || !int.TryParse(tokens[1], out value))
            {
                value = defValue;
            }

            return value;
        }
    }
}
