/*
 * Turns MySQL schema rows into the framework's entity and type descriptions, using the MySQL
 * schema adapter passed to the base provider. Table rows become entities, and column rows become
 * type, read-only and hidden information. Null database values are replaced with defaults before
 * they are used.
 */
namespace Inject.Providers.Mysql
{
    using Framework.Application.Data;
    using Framework.Application.Mysql;
    using Framework.Reflection;
    using Inject.Models.Runtime;
    using System;
    using System.Data;

    public class MysqlSchemaProvider : DbSchemaProvider
    {
        public MysqlSchemaProvider()
            : base(new MysqlSchemaAdapter())
        {
        }

        protected override DataEntity CreateEntity(DataRow row)
        {
            string name = row.Field<string>("TABLE_NAME");
            string type = row.Field<string>("TABLE_TYPE");

            DataEntity entity = new DataEntity
            {
                Name = name,
                Identifier = name
            };

            // Any table type other than BASE TABLE, such as a view, is marked as not deletable,
            // updatable or insertable.
            if (type != "BASE TABLE")
            {
                entity.CanDelete = false;
                entity.CanUpdate = false;
                entity.CanInsert = false;
            }

            return entity;
        }

        protected override TypeInfo CreateTypeInfo(DataRow row)
        {
            Type type = row.Field<Type>("DataType");
            int size = row.Field<int>("ColumnSize");
            int? ptype = row.Field<int?>("ProviderType");
            // A missing provider type becomes int.MinValue, so ptype.Value below never throws.
            ptype = ptype == null ? int.MinValue : ptype;

            // Numeric types carry precision and scale in addition to size. Other types get only
            // the plain TypeInfo fields.
            if (type.IsNumeric())
            {
                int? precision = row.Field<int?>("NumericPrecision");
                int? scale = row.Field<int?>("NumericScale");
                // A missing precision or scale becomes 0, so the .Value reads cannot throw.
                precision = precision == null ? 0 : precision;
                scale = scale == null ? 0 : scale;

                return new NumericTypeInfo
                {
                    Type = type,
                    Name = type.Name,
                    ProviderType = ptype.Value,
                    Size = size,
                    Precision = precision.Value,
                    Scale = scale.Value
                };
            }
            else
            {
                return new TypeInfo
                {
                    Type = type,
                    Name = type.Name,
                    ProviderType = ptype.Value,
                    Size = size
                };
            }
        }

        protected override bool IsReadOnly(DataRow row)
        {
            // Auto-increment columns are read-only even when the IsReadOnly field is false.
            return this.IsAutoIncrement(row) ? true : row.Field<bool>("IsReadOnly");
        }

        protected override bool IsHidden(DataRow row)
        {
            bool? value = row.Field<bool?>("IsHidden");
            // A null IsHidden value counts as not hidden.
            return value != null && value.Value;
        }
    }
}
