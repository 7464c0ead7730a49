// Stand-in for Microsoft.Data.Edm 5.x (not served here): the primitive kinds the code names.
namespace Microsoft.Data.Edm
{
    public enum EdmPrimitiveTypeKind
    {
        None,
        Binary,
        Boolean,
        Byte,
        DateTime,
        DateTimeOffset,
        Decimal,
        Double,
        Guid,
        Int16,
        Int32,
        Int64,
        SByte,
        Single,
        String,
        Stream,
        Time
    }
}
