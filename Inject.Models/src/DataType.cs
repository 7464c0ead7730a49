/*
 * Names the data types a value may have, from Binary through UShort. Only SByte and the three
 * unsigned members carry Description attributes, each with a spelled-out name.
 */
using System.ComponentModel;

namespace Inject.Models
{
    public enum DataType
    {
        Binary,

        Boolean,

        Byte,

        DateTime,

        Decimal,

        Double,

        Float,

        Guid,

        Integer,

        Long,

        Object,

        [Description("Signed Byte")]
        SByte,

        Short,

        String,

        TimeSpan,

        [Description("Unsigned Integer")]
        UInteger,

        [Description("Unsigned Long")]
        ULong,

        [Description("Unsigned Short")]
        UShort
    }
}
