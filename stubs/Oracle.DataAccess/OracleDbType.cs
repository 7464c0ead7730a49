// Stand-in for Oracle.DataAccess (not served here): the Oracle parameter types the code names.
namespace Oracle.DataAccess.Client
{
    public enum OracleDbType
    {
        BFile,
        BinaryDouble,
        BinaryFloat,
        Blob,
        Byte,
        Char,
        Clob,
        Date,
        Decimal,
        Double,
        Int16,
        Int32,
        Int64,
        IntervalDS,
        IntervalYM,
        Long,
        LongRaw,
        NChar,
        NClob,
        NVarchar2,
        Object,
        Raw,
        Ref,
        Single,
        TimeStamp,
        TimeStampLTZ,
        TimeStampTZ,
        Varchar2,
        XmlType
    }
}
