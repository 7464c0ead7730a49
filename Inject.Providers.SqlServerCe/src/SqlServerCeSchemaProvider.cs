/*
 * Maps SQL Server Compact schema rows into runtime entities and properties through the base
 * DbSchemaProvider and a SqlServerCeSchemaAdapter. Table rows become entities, and any entity
 * whose TABLE_TYPE is not "TABLE" is made read-only. Column rows become properties with flags
 * taken from nullable boolean columns. CreateTypeInfo stores the SqlDbType as an int in
 * ProviderType, which is the value GetDefaultValue compares against to give DateTime columns a
 * fixed default.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Application.SqlServerCe;
using Framework.Integration.Data;
using Inject.Models.Runtime;
using TypeInfo = Inject.Models.Runtime.TypeInfo;

namespace Inject.Providers.SqlServerCe
{
    public class SqlServerCeSchemaProvider : DbSchemaProvider
    {
        public SqlServerCeSchemaProvider()
            : base(new SqlServerCeSchemaAdapter())
        { }

        public override object GetDefaultValue(DataProperty property)
        {
            var dataType = property.TypeInfo.ProviderType;
            // ProviderType holds the int SqlDbType set by CreateTypeInfo, so DateTime columns are
            // matched by that enum value.
            if (dataType == (Int32)SqlDbType.DateTime)
                return new DateTime(1753, 1, 1, 12, 00, 00);

            return base.GetDefaultValue(property);
        }

        protected override DataEntity CreateEntity(System.Data.DataRow row)
        {
            var identifier = row.Field<string>("TABLE_NAME");
            var provider = row.Field<string>("TABLE_TYPE");

            var entity = new Models.Runtime.DataEntity()
            {
                Name = identifier,
                Identifier = identifier,
                Schema = row.Field<string>("TABLE_SCHEMA")
            };

            // Any other type, such as a view, gets all three write flags set to false.
            if (provider != "TABLE")
            {
                entity.CanDelete = false;
                entity.CanUpdate = false;
                entity.CanInsert = false;
            }

            return entity;
        }

        protected override DataProperty CreateProperty(DataRow row)
        {
            var identifier = row.Field<string>("ColumnName");

            var property = new Models.Runtime.DataProperty()
            {
                Name = identifier,
                Identifier = identifier,
                TypeInfo = CreateTypeInfo(row),
                IsPrimaryKey = !row.IsNull("IsKey") && row.Field<bool>("IsKey"),
                IsNullable = !row.IsNull("AllowDBNull") && row.Field<bool>("AllowDBNull"),
                IsReadOnly = !row.IsNull("IsReadOnly") && row.Field<bool>("IsReadOnly"),
                IsUnique = !row.IsNull("IsUnique") && row.Field<bool>("IsUnique"),
                AutoIncrement = IsAutoIncrement(row),
                DefaultValue = DefaultValue(row)
            };

            return property;
        }

        protected override TypeInfo CreateTypeInfo(DataRow row)
        {
            var info = base.CreateTypeInfo(row);
            // The ProviderType cell is read as a SqlCeType object, not a number, and its SqlDbType
            // is taken from it.
            var type = row.Field<SqlCeType>("ProviderType"); 

            info.ProviderType = (int)type.SqlDbType;
            // The name is the enum member's name, so an nvarchar column gets the name "NVarChar".
            info.Name = ((SqlDbType)type.SqlDbType).ToString();

            return info;
        }
    }
}
