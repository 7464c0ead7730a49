/*
 * Schema provider for SQL Server, built on DbSchemaProvider with a SqlServerSchemaAdapter. It
 * turns schema rows into entities and marks any whose TABLE_TYPE is not BASE TABLE, such as views,
 * as read-only. It fills type info from the ProviderType and DataTypeName columns and reads
 * visibility from IsHidden.
 */
using Framework.Application.SqlServer;
using Inject.Models.Runtime;
using System;
using System.Data;

namespace Inject.Providers.SqlServer
{
    public class SqlServerSchemaProvider : DbSchemaProvider
    {
        #region Constructors

        public SqlServerSchemaProvider() : base (new SqlServerSchemaAdapter()) { }

        #endregion
        
        #region ISchemaProvider Members

        public override Object GetDefaultValue(DataProperty property)
        {
            // ProviderType holds the SqlDbType number stored by CreateTypeInfo; datetime columns
            // get a noon value on the earliest day the SQL Server datetime type accepts.
            switch ((SqlDbType)property.TypeInfo.ProviderType)
            {
                case SqlDbType.DateTime: return new DateTime(1753, 1, 1, 12, 0, 0);
                default: return base.GetDefaultValue(property);
            }
        }

        #endregion

        protected override DataEntity CreateEntity(DataRow row)
        {
            // Name and Identifier both take the bare table name, while the schema is kept in its
            // own property.
            var identifier = row.Field<String>("TABLE_NAME");
            var type = row.Field<String>("TABLE_TYPE");
            var entity = new DataEntity()
            {
                Name = identifier,
                Identifier = identifier,
                Schema = row.Field<String>("TABLE_SCHEMA"),
            };

            // Views and any other non-base tables stay readable, but delete, update and insert are
            // turned off.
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
            var typeInfo = base.CreateTypeInfo(row);

            // These values overwrite whatever the base type info set for the provider type and the
            // type name.
            typeInfo.ProviderType = row.Field<Int32>("ProviderType");
            typeInfo.Name = row.Field<String>("DataTypeName");

            return typeInfo;
        }

        protected override Boolean IsHidden(DataRow row)
        {
            return row.Field<Boolean>("IsHidden");
        }
    }
}
