using System;
using System.Collections.Generic;
using NpgsqlTypes;

namespace Framework.Application.PostgreSQL
{
    /// <summary>
    /// Maps PostgreSQL internal type names (information_schema udt_name, such as int4 or bpchar)
    /// to the CLR type Npgsql reads and to the NpgsqlDbType number.
    /// </summary>
    public static class PostgreSQLDataTypeConverter
    {
        private static readonly Dictionary<string, Tuple<Type, NpgsqlDbType>> TypeMap = new Dictionary<string, Tuple<Type, NpgsqlDbType>>
        {
            { "varchar", Tuple.Create(typeof(string), NpgsqlDbType.Varchar) },
            { "bpchar", Tuple.Create(typeof(string), NpgsqlDbType.Char) },
            { "text", Tuple.Create(typeof(string), NpgsqlDbType.Text) },
            { "date", Tuple.Create(typeof(DateTime), NpgsqlDbType.Date) },
            { "time", Tuple.Create(typeof(TimeSpan), NpgsqlDbType.Time) },
            { "timestamp", Tuple.Create(typeof(DateTime), NpgsqlDbType.Timestamp) },
            { "timestamptz", Tuple.Create(typeof(DateTime), NpgsqlDbType.TimestampTz) },
            { "int2", Tuple.Create(typeof(short), NpgsqlDbType.Smallint) },
            { "int4", Tuple.Create(typeof(int), NpgsqlDbType.Integer) },
            { "int8", Tuple.Create(typeof(long), NpgsqlDbType.Bigint) },
            { "float4", Tuple.Create(typeof(float), NpgsqlDbType.Real) },
            { "float8", Tuple.Create(typeof(double), NpgsqlDbType.Double) },
            { "numeric", Tuple.Create(typeof(decimal), NpgsqlDbType.Numeric) },
            { "money", Tuple.Create(typeof(decimal), NpgsqlDbType.Money) },
            { "bool", Tuple.Create(typeof(bool), NpgsqlDbType.Boolean) },
            { "bytea", Tuple.Create(typeof(byte[]), NpgsqlDbType.Bytea) },
            { "interval", Tuple.Create(typeof(TimeSpan), NpgsqlDbType.Interval) },
            { "uuid", Tuple.Create(typeof(Guid), NpgsqlDbType.Uuid) }
        };

        /// <summary>
        /// Unknown names give object.
        /// </summary>
        public static Type GetType(string dataType)
        {
            Tuple<Type, NpgsqlDbType> type;
            return TypeMap.TryGetValue(dataType, out type) ? type.Item1 : typeof(object);
        }

        /// <summary>
        /// Unknown names give NpgsqlDbType.Unknown.
        /// </summary>
        public static int GetProviderType(string dataType)
        {
            Tuple<Type, NpgsqlDbType> type;
            return (int)(TypeMap.TryGetValue(dataType, out type) ? type.Item2 : NpgsqlDbType.Unknown);
        }
    }
}
