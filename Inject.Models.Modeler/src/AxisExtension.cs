namespace Inject.Models.Modeler
{
    /// <summary>
    /// Formats a value through the axis's attribute and display format.
    /// </summary>
    public static class AxisExtension
    {
        public static string ToString(this Axis axis, object value)
        {
            // Empty string when the axis has no resolved attribute.
            return axis.DimensionAttribute != null ? axis.DimensionAttribute.ToString(value, axis.DisplayFormat) : string.Empty;
        }
    }
}
