/*
 * Strips every character other than ASCII letters and digits from a data element's identifier; a
 * null or empty identifier is returned as it is.
 */
namespace Inject.Runtime
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.RegularExpressions;
    using Framework.Application.Data;

    public static class DataElementExtensions
    {
        public static String Trim(this IDataElement element)
        {
            String name = element.Identifier;
            // For example, an identifier of "Order-Id 2" comes back as "OrderId2".
            return String.IsNullOrEmpty(name) ? name : Regex.Replace(name, "[^a-zA-Z0-9]", String.Empty, RegexOptions.Compiled);
        }
    }
}
