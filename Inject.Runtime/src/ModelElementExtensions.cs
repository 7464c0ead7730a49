/*
 * Strips every character other than ASCII letters and digits from a model element's Name; a null
 * or empty name is returned unchanged.
 */
namespace Inject.Runtime
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.RegularExpressions;
    using Inject.Models.Modeler;

    public static class ModelElementExtensions
    {
        public static String Trim(this IModelElement element)
        {
            String name = element.Name;
            return String.IsNullOrEmpty(name) ? name : Regex.Replace(name, "[^a-zA-Z0-9]", String.Empty, RegexOptions.Compiled);
        }
    }
}
