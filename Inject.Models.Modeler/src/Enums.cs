/*
 * Enumerations shared by the modeler: row, range and entity kinds, cell content kinds, aggregates,
 * breaks, reference modes and string functions. StringFunction members carry a Type attribute with
 * the integer of a StringFunctionType, which groups them into concatenation, single-expression and
 * substring functions, and a Description attribute with display text.
 */
using Framework;
using System.ComponentModel;

namespace Inject.Models.Modeler
{
    public enum RowType
    {
        /// <summary>
        /// Zero is the default value of the enum, so an unset RowType reads as Undefined.
        /// </summary>
        Undefined = 0,
        Variable = 1,
        Break = 2,
        Section = 3
    }

    public enum RangeType
    {
        Cell,
        Range,
        Row
    }
    public enum UnpivotMappingType
    {
        None,
        Key,
        Value
    }
    public enum EntityType
    {
        Class,
        Table,
    }
    public enum CellType
    {
        Constant,
        Formula,
        Hybrid
    }
    /// <summary>
    /// Values are numbered explicitly from 0 to 6, so stored integers keep their meaning if members
    /// are reordered.
    /// </summary>
    public enum AggregateOperator
    {
        Count = 0,
        GroupBy = 1,
        Distinct = 2,
        Average = 3,
        Maximum = 4,
        Minimum = 5,
        Sum = 6,
    }
    public enum BreakType
    {
        Line,
        Page
    }
    public enum ReferenceType
    {
        None,
        Absolute,
        Relative
    }

    public enum StringFunctionType
    {
        Expression,
        Concatenation,
        Substring,
    }

    /// <summary>
    /// The Type attribute holds the StringFunctionType cast to int, and the Description attribute
    /// holds the display text.
    /// </summary>
    public enum StringFunction
    {
        [Type((int)StringFunctionType.Concatenation)]
        [Description("Concatenation")]
        Concat,
        [Type((int)StringFunctionType.Expression)]
        [Description("Trim start")]
        LTrim,
        [Type((int)StringFunctionType.Expression)]
        [Description("Trim end")]
        RTrim,
        [Type((int)StringFunctionType.Expression)]
        [Description("Trim")]
        Trim,
        [Type((int)StringFunctionType.Expression)]
        [Description("To lower case")]
        ToLower,
        [Type((int)StringFunctionType.Expression)]
        [Description("Tu upper case")]
        ToUpper,
        [Type((int)StringFunctionType.Substring)]
        [Description("Substring")]
        SubString,
    }
}
