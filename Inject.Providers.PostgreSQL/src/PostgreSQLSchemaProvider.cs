/*
 * Builds PostgreSQL schema metadata on top of DbSchemaProvider, which is given a
 * PostgreSQLSchemaAdapter and whose overrides here turn each metadata DataRow into model objects.
 * Table rows become DataEntity objects. Column rows supply a property's type, key, nullability,
 * auto-increment, ordinal and default. Type names from UDT_NAME are resolved through
 * PostgreSQLDataTypeConverter, and auto-increment properties are then forced read-only.
 */
using System;
using System.Data;
using Framework.Application.PostgreSQL;
using Framework.Reflection;
using Inject.Models.Runtime;

namespace Inject.Providers.PostgreSQL
{
    public class PostgreSQLSchemaProvider : DbSchemaProvider
    {
        public PostgreSQLSchemaProvider() : base(new PostgreSQLSchemaAdapter())
        {
        }

        private Type GetType(string dataType)
        {
            switch (dataType)
            {
                case "varchar":
                case "bpchar":
                case "text":
                    return typeof(string);
                case "date":
                case "time":
                case "timetz":
                case "timestamp":
                case "timestamptz":
                    return typeof(DateTime);
                case "int2":
                    return typeof(short);
                case "int4":
                    return typeof(int);
                case "int8":
                    return typeof(long);
                case "float4":
                    return typeof(float);
                case "float8":
                    return typeof(double);
                case "money":
                case "numeric":
                    return typeof(decimal);
                case "bit":
                case "bool":
                    return typeof(bool);
                case "bytea":
                    return typeof(byte[]);
                case "interval":
                    return typeof(TimeSpan);
                case "uuid":
                    return typeof(Guid);
                case "array":
                    return typeof(Array);
                default:
                    return typeof(object);
            }
        }

        #region DbSchemaProvider

        protected override DataEntity CreateEntity(DataRow row)
        {
            // TABLE_NAME is used both as Name and as Identifier, so the identifier carries no
            // schema prefix.
            string name = row.Field<string>("TABLE_NAME");
            string type = row.Field<string>("TABLE_TYPE");

            var entity = new DataEntity
            {
                Name = name,
                Schema = row.Field<string>("TABLE_SCHEMA"),
                Identifier = name
            };

            // Only rows whose type is exactly "BASE TABLE" stay writable; views and any other
            // table type have delete, update and insert turned off.
            if (type != "BASE TABLE")
            {
                entity.CanDelete = false;
                entity.CanUpdate = false;
                entity.CanInsert = false;
            }

            return entity;
        }

        protected override DataProperty CreateProperty(DataRow row)
        {
            DataProperty ins = base.CreateProperty(row);
            // Replaces the read-only flag the base produced with the auto-increment flag, so
            // sequence-fed columns cannot be edited and every other property is marked writable.
            ins.IsReadOnly = ins.AutoIncrement;
            return ins;
        }

        protected override TypeInfo CreateTypeInfo(DataRow row)
        {
            string type = row.Field<string>("UDT_NAME");
            var net = PostgreSQLDataTypeConverter.GetType(type);
            var provider = PostgreSQLDataTypeConverter.GetProviderType(type);
            // A null CHARACTER_MAXIMUM_LENGTH gives Size 0.
            var size = row.IsNull("CHARACTER_MAXIMUM_LENGTH") ? 0 : row.Field<int>("CHARACTER_MAXIMUM_LENGTH");

            // Numeric .NET types get a NumericTypeInfo that also carries precision and scale; each
            // null in those columns becomes 0, so a numeric column with no declared scale ends up
            // with Scale 0.
            if (net.IsNumeric())
            {
                var precision = row.IsNull("NUMERIC_PRECISION") ? 0 : row.Field<int>("NUMERIC_PRECISION");
                var scale = row.IsNull("NUMERIC_SCALE") ? 0 : row.Field<int>("NUMERIC_SCALE");

                return new NumericTypeInfo
                {
                    Type = net,
                    Name = net.Name,
                    ProviderType = provider,
                    Size = size,
                    Precision = precision,
                    Scale = scale
                };
            }

            return new TypeInfo
            {
                Type = net,
                Name = net.Name,
                ProviderType = provider,
                Size = size
            };
        }

        /// <summary>
        /// A null is_key value counts as not a primary key.
        /// </summary>
        protected override bool IsPrimaryKey(DataRow row)
        {
            return !row.IsNull("is_key") && row.Field<bool>("is_Key");
        }

        /// <summary>
        /// Always false here; read-only is decided in CreateProperty from the auto-increment flag
        /// instead.
        /// </summary>
        protected override bool IsReadOnly(DataRow row)
        {
            return false;
        }

        protected override bool IsUnique(DataRow row)
        {
            return false;
        }

        protected override bool IsNullable(DataRow row)
        {
            string nullable = row.Field<string>("IS_NULLABLE");

            // Only the exact string "NO" means not nullable; "YES", null or any other value counts
            // as nullable.
            return nullable != "NO";
        }

        protected override bool IsAutoIncrement(DataRow row)
        {
            string defval = row.Field<string>("COLUMN_DEFAULT");

            if (string.IsNullOrEmpty(defval))
            {
                return false;
            }

            // A default such as nextval('items_id_seq'::regclass), as a serial column gets, marks
            // the column auto-increment; a null or empty default never does.
            return defval.StartsWith("nextval");
        }

        protected override int ColumnOrdinal(DataRow row)
        {
            // Field<int> throws if ORDINAL_POSITION is null, so every column row must carry an
            // ordinal.
            return row.Field<int>("ORDINAL_POSITION");
        }

        protected override object DefaultValue(DataRow row)
        {
            // The default is returned as its raw SQL expression text, not an evaluated value, and
            // is null when the column has no default.
            return row.Field<string>("COLUMN_DEFAULT");
        }

        #endregion
    }
}
