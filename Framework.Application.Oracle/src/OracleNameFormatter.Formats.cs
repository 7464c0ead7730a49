using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text.RegularExpressions;
using Framework.Application.Data;

namespace Framework.Application.Oracle
{
    /// <summary>
    /// Format path separator, object names and aliases.
    /// </summary>
    public partial class OracleNameFormatter : INameFormatter
    {
        /// <summary>
        /// Format object name.
        /// </summary>
        /// <param name="name">Object name to format.</param>
        /// <returns>Return formatted object name.</returns>
        public string FormatName(string name)
        {
            // Null becomes an empty string, and after trimming, empty or blank quoted pairs such
            // as "" are removed.
            name = Regex.Replace((name ?? "").Trim(), @"""[\s]*""", "");
            // Wraps each unquoted run of word characters and dots in double quotes and leaves
            // already quoted tokens as they are. A dot stays inside the token, so dbo.Orders
            // becomes "dbo.Orders".
            name = Regex.Replace(name, @"(""[\w\s.]+"")|([\w.]+)", delegate(Match match) {
                return (match.Value.IndexOf(@"""", StringComparison.CurrentCulture) == 0) ? match.Value : @"""" + match.Value + @"""";
            });
            // Collapses doubled quotes and upper-cases everything, quoted names included; for
            // example "My Table" becomes "MY TABLE".
            return name.Replace(@"""""", @"""").ToUpper(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Format data type literal.
        /// </summary>
        /// <param name="type">Data type to format.</param>
        /// <param name="size">Size to apply to data type.</param>
        /// <returns>Return formatted data type.</returns>
        public string FormatDataType(string type, int? size)
        {
            // Char and VarChar become VarChar2, and Real, Float and Double become Number.
            if (type == "Char" || type == "VarChar") type = "VarChar2";
            if (type == "Real" || type == "Float" || type == "Double") type = "Number";
            // Only VarChar2 and VarRaw keep a size, and it is written in parentheses.
            // ("Char", 10) gives "VARCHAR2(10)", while ("Int", 4) gives "INT".
            if (type != "VarChar2" && type != "VarRaw") size = null;
            return size.HasValue ? string.Format(CultureInfo.CurrentCulture, "{0}({1})", type.ToUpper(CultureInfo.InvariantCulture), size) : type.ToUpper(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Format literal value according to the specified type of the value.
        /// </summary>
        /// <param name="type">Type of the value.</param>
        /// <param name="value">Literal value to format.</param>
        /// <returns>Return formatted literal value.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public string FormatLiteralValue(Type type, string value)
        {
            // Matches on the CLR type name; a null type throws.
            switch (type.Name)
            {
                case "DateTime":
                case "Guid":
                    return string.Format(CultureInfo.CurrentCulture, "'{0}'", value);
                case "Boolean":
                    // Only the exact lower-case "true" gives 1; "True" or anything else gives 0.
                    return string.Format(CultureInfo.CurrentCulture, "{0}", (value == "true") ? 1 : 0);
                case "Int16":
                case "Int32":
                case "Int64":
                case "Long":
                case "Decimal":
                case "Double":
                case "Currency":
                case "Float":
                case "Numeric":
                case "Real":
                case "Float(1)":
                case "Float(2)":
                case "Float(3)":
                case "Float(4)":
                case "Float(5)":
                case "Float(6)":
                case "Money":
                case "Number":
                case "SmallInt":
                case "SmallMoney":
                case "Single":
                case "TinyInt":
                case "Double Precision":
                    return string.Format(CultureInfo.CurrentCulture, "{0}", value);
                default:
                    // Non-numeric values are quoted, with embedded single quotes doubled: O'Brien
                    // becomes 'O''Brien'. A null value throws here.
                    return string.Format(CultureInfo.CurrentCulture, "'{0}'", value.Replace("'", "''"));
            }
        }

        /// <summary>
        /// Format parameter name.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <returns>Return formatted parameter name.</returns>
        public string FormatParameter(string name)
        {
            // Adds the ':' prefix only when it is not already there, so formatting a name twice
            // gives the same result.
            return name.StartsWith(":", StringComparison.CurrentCulture) ? name : string.Format(CultureInfo.CurrentCulture, ":{0}", name);
        }
    }
}
