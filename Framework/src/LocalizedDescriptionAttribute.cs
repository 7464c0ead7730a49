using System;
using System.ComponentModel;

namespace Framework
{
    /// <summary>
    /// The description of an enum value in one culture.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public string CultureName { get; }

        public LocalizedDescriptionAttribute(string cultureName, string description)
            : base(description)
        {
            CultureName = cultureName;
        }
    }
}
