/*
 * Adapts schema rows read through SqliteSchemaAdapter into entities and type info for the base
 * DbSchemaProvider, marking views and auto-increment columns as not writable.
 */
using System;
using System.Data;
using Framework.Application.Data;
using Framework.Application.Sqlite;
using Inject.Models.Runtime;

namespace Inject.Providers.Sqlite
{
    public class SqliteSchemaProvider : DbSchemaProvider
    {
        #region Constructors
        public SqliteSchemaProvider()
            : base(new SqliteSchemaAdapter())
        {
        }

		#endregion

		// methods
		protected override DataEntity CreateEntity(DataRow row)
		{
			string identifier = row.Field<string>("TABLE_NAME");
		    string type = row.Field<string>("TABLE_TYPE");

		    // The table name serves as both display name and identifier.
		    DataEntity entity =  new DataEntity
			{
				Name = identifier,
				Identifier = identifier,
			};

		    // Only a TABLE_TYPE of exactly "view" disables delete, update and insert; other types
		    // keep the entity defaults.
		    if (type == "view")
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

            typeInfo.Name = row.Field<string>("DataTypeName");
            typeInfo.ProviderType = row.Field<int>("ProviderType");

            return typeInfo;
		}
		
        protected override Boolean IsReadOnly(DataRow row)
        {
            // An auto-increment column is treated as read-only regardless of the row's IsReadOnly
            // field.
            if (IsAutoIncrement(row))
                return true;

            return row.Field<Boolean>("IsReadOnly");
        }
    }
}
