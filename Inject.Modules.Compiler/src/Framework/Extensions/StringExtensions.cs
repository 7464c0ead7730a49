namespace Framework.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// string.Format with the format as receiver: "{0}_16x16.png".FormatWith("Workflow").
        /// </summary>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
