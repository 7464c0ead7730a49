/*
 * Maps Access schema rows from the base schema adapter into runtime entities, associations,
 * references and type info. GetAssociations reads the foreign key rows for one entity and groups
 * them by source and target table name, so a key spanning several columns becomes one association
 * carrying one reference per column pair. Primary key columns are reported as non-nullable and
 * auto-increment columns as read-only before the row's own flags are consulted.
 */
using Framework.Application.Data;
using Inject.Models.Runtime;
using System.Collections.Generic;
using System.Data;

namespace Inject.Providers.MsAccess
{
    using DataEntity = Inject.Models.Runtime.DataEntity;
    using DataAssociation = Inject.Models.Runtime.DataAssociation;

    public class MsAccessSchemaProvider : DbSchemaProvider
    {
        const string EmptyString = " ";

        public MsAccessSchemaProvider()
            : base(new Framework.Application.MsAccess.MsAccessSchemaAdapter()) { }

        protected override DataEntity CreateEntity(DataRow row)
        {
            string sEntityName = row.Field<string>("TABLE_NAME");
            string sEntityType = row.Field<string>("TABLE_TYPE");

            DataEntity oEntity = new DataEntity()
            {
                Name = sEntityName,
                Identifier = sEntityName,
            };

            // Any TABLE_TYPE other than TABLE, such as a view, gets delete, update and insert
            // turned off.
            if (sEntityType != "TABLE")
            {
                oEntity.CanDelete = false;
                oEntity.CanUpdate = false;
                oEntity.CanInsert = false;
            }

            return (oEntity);
        }

        protected override Inject.Models.Runtime.DataAssociation CreateAssociation(DataRow row)
        {
            string sSourceEntityName = row.Field<string>("FK_TABLE_NAME");
            string sTargetEntityName = row.Field<string>("PK_TABLE_NAME");
            // The name joins the two table names with no separator, e.g. FK_TABLE_NAME Orders and
            // PK_TABLE_NAME Customers give OrdersCustomers; GetAssociations builds the same key
            // for its cache.
            string sRelationName = string.Format("{0}{1}", sSourceEntityName, sTargetEntityName);

            Inject.Models.Runtime.DataAssociation oRelation = new Inject.Models.Runtime.DataAssociation()
            {
                Name = sRelationName,
                Identifier = sRelationName,
                TargetName = sTargetEntityName,
                SourceName = sSourceEntityName
            };

            return (oRelation);
        }

        protected override Inject.Models.Runtime.DataReference CreateReference(DataRow row)
        {
            return (new Inject.Models.Runtime.DataReference()
            {
                SourceName = row.Field<string>("FK_COLUMN_NAME"),
                TargetName = row.Field<string>("PK_COLUMN_NAME")
            });
        }

        protected override Inject.Models.Runtime.TypeInfo CreateTypeInfo(DataRow row)
        {
            Inject.Models.Runtime.TypeInfo oTypeInfo;
            {
                oTypeInfo = base.CreateTypeInfo(row);
                // Adds the row's ProviderType code to the type info the base class builds.
                oTypeInfo.ProviderType = row.Field<int>("ProviderType");
            }

            return (oTypeInfo);
        }

        protected override bool IsNullable(DataRow row)
        {
            if (this.IsPrimaryKey(row))
            {
                return (false);
            }

            bool bNullable = row.Field<bool>("IsNullable");
            return (bNullable);
        }

        protected override bool IsReadOnly(DataRow row)
        {
            if (this.IsAutoIncrement(row))
            {
                return (true);
            }

            bool bReadOnly = false;
            bReadOnly = row.Field<bool>("IsReadOnly");
            return (bReadOnly);
        }

        public override IDataAssociationCollection GetAssociations(DataEntity entity)
        {
            DataAssociationCollection oCollection = entity.Associations;

            // Existing associations are cleared first, so repeated calls rebuild the list instead
            // of appending duplicates.
            if (oCollection.Count > 0)
            {
                oCollection.Clear();
            }

            // Foreign key rows for this entity come from the adapter's schema query.
            DataTable oCatalog = base.Provider.GetSchema(entity, DbCollectionType.ForeignKeys);

            Dictionary<string, DataAssociation> oCache = new Dictionary<string, DataAssociation>();

            foreach (DataRow oRow in oCatalog.Rows)
            {
                string sRelationName = string.Format("{0}{1}", oRow.Field<string>("FK_TABLE_NAME"), oRow.Field<string>("PK_TABLE_NAME"));
                DataAssociation oRelation;

                // The first row for a table pair creates and registers the association; later rows
                // with the same pair only add their column reference to it.
                if (false == oCache.TryGetValue(sRelationName, out oRelation))
                {
                    oRelation = CreateAssociation(oRow);
                    oCache.Add(sRelationName, oRelation);
                    oCollection.Add(oRelation);
                }

                oRelation.References.Add(CreateReference(oRow));
            }

            return (oCollection);
        }
    }
}
