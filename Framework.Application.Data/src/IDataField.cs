namespace Framework.Application.Data
{
    /// <summary>
    /// Represents a converter for parsing a string to a valid
    /// value and formatting the value to a string.
    /// </summary>
    public interface IDataField
    {
        /// <summary>
        /// Converts a string to a valid value.
        /// </summary>
        object Convert(string value);

        /// <summary>
        /// Converts a value to a string.
        /// </summary>
        string ConvertBack(object value);
    }
}
