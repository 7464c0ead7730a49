namespace Framework.Application.Data
{
    /// <summary>
    /// Represents the size of a decimal number.
    /// </summary>
    public interface INumericTypeInfo : ITypeInfo
    {
        /// <summary>
        /// Gets the maximum number of digits used to represent the value.
        /// </summary>
        int Precision { get; }

        /// <summary>
        /// Gets the number of decimal places to which value is resolved.
        /// </summary>
        int Scale { get; }
    }
}
