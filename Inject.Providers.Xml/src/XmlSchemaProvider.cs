/*
 * Reads an XML schema into a DataSet and maps it onto the model's schema objects: one data source
 * per connection, one entity per table, one property per column and one association per foreign
 * key on a child table. GetSources forces the DataSet to reload, while GetEntities, GetProperties
 * and GetAssociations reuse the cached copy and load it once if nothing is cached yet. Every Get
 * method clears its target collection before refilling it, so repeated calls replace rather than
 * append.
 */
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using Framework.Reflection;
using Inject.Models.Runtime;
using Framework.Application.Xml;
using Framework.Application.Data;

namespace Inject.Providers.Xml
{
    public class XmlSchemaProvider : SchemaProvider
    {
        /// <summary>
        /// One cache is shared by all connections passed to this instance, and it changes only on a
        /// forced load or when it is still null.
        /// </summary>
        private DataSet DataSet
        {
            get;
            set;
        }

        public XmlSchemaProvider()
        {
        }

        private DataSet GetDataSet(Connection connection, Boolean force)
        {
            if (DataSet == null || force)
            {
                FileConnection file = connection as FileConnection;

                // A connection that is not a FileConnection gets an empty DataSet, so later calls
                // find no tables or relations.
                if (file == null)
                {
                    DataSet = new DataSet();
                }
                else
                {
                    DataSet = new XmlSchemaService().GetSchema(file);
                }
            }
            return DataSet;
        }

        private DataEntity CreateEntity(DataTable table)
        {
            return new DataEntity()
            {
                Name = table.TableName,
                Identifier = table.TableName
            };
        }

        private DataProperty CreateProperty(DataColumn column)
        {
            // Caption supplies the display name and ColumnName the identifier; a DBNull default
            // becomes null so callers see no default.
            return new DataProperty()
            {
                Name = column.Caption,
                Identifier = column.ColumnName,
                TypeInfo = CreateTypeInfo(column),
                Ordinal = column.Ordinal,
                IsPrimaryKey = column.Table.PrimaryKey.Contains(column),
                IsNullable = column.AllowDBNull,
                IsReadOnly = column.ReadOnly,
                IsUnique = column.Unique,
                AutoIncrement = column.AutoIncrement,
                DefaultValue = (column.DefaultValue == DBNull.Value ? null : column.DefaultValue)
            };
        }

        protected virtual DataAssociation CreateAssociation(ForeignKeyConstraint foreignKey)
        {
            // The constraint's own table is the source (child) and RelatedTable is the target
            // (parent).
            DataAssociation association = new DataAssociation()
            {
                Name = foreignKey.ConstraintName,
                Identifier = foreignKey.ConstraintName,
                SourceName = foreignKey.Table.TableName,
                TargetName = foreignKey.RelatedTable.TableName
            };

            return CreateReferences(association, foreignKey);
        }

        protected virtual TypeInfo CreateTypeInfo(DataColumn column)
        {
            Type type = column.DataType;

            // Numeric types get NumericTypeInfo, while others keep the column's MaxLength, which
            // DataColumn reports as -1 when no limit is set.
            if (type.IsNumeric())
            {
                return new NumericTypeInfo(type);
            }

            return new TypeInfo()
            {
                Type = type,
                Name = type.Name,
                Size = column.MaxLength
            };
        }

        protected virtual DataAssociation CreateReferences(DataAssociation association, ForeignKeyConstraint foreignKey)
        {
            Int32 count = foreignKey.Columns.Length;
            // Columns and RelatedColumns are paired by position, so a two-column key yields two
            // references: first with first and second with second.
            for (Int32 i = 0; i < count; i++)
            {
                association.References.Add(new DataReference()
                {
                    SourceName = foreignKey.Columns[i].ColumnName,
                    TargetName = foreignKey.RelatedColumns[i].ColumnName
                });
            }
            return association;
        }

        public override IDataSourceCollection GetSources(Connection connection)
        {
            DataSourceCollection sources = connection.Sources;

            if (sources.Count > 0)
            {
                sources.Clear();
            }

            // A forced reload means each call re-reads the schema file and refreshes the cache
            // that the other methods use.
            DataSet ms = GetDataSet(connection, true);
            String name = ms.Namespace;

            // Namespace names the single source; an empty or null namespace falls back to
            // DataSetName.
            if (String.IsNullOrEmpty(name))
            {
                name = ms.DataSetName;
            }

            sources.Add(new DataSource()
            {
                Name = name,
                Identifier = name
            });

            return sources;
        }

        public override IDataEntityCollection GetEntities(DataSource source)
        {
            DataEntityCollection entities = source.Entities;

            if (entities.Count > 0)
            {
                entities.Clear();
            }

            DataSet ms = GetDataSet(source.Connection, false);

            foreach (DataTable table in ms.Tables.Cast<DataTable>())
            {
                entities.Add(CreateEntity(table));
            }
            return entities;
        }

        public override IDataPropertyCollection GetProperties(DataEntity entity)
        {
            DataPropertyCollection props = entity.Properties;

            if (props.Count > 0)
            {
                props.Clear();
            }

            DataSet ms = GetDataSet(entity.Source.Connection, false);
            // An identifier that matches no table leaves the property list empty.
            DataTable table = ms.Tables.Cast<DataTable>().SingleOrDefault(t => t.TableName == entity.Identifier);

            if (table != null)
            {
                foreach (DataColumn column in table.Columns.Cast<DataColumn>())
                {
                    props.Add(CreateProperty(column));
                }
            }
            return props;
        }

        public override IDataAssociationCollection GetAssociations(DataEntity entity)
        {
            DataAssociationCollection associations = entity.Associations;

            if (associations.Count > 0)
            {
                associations.Clear();
            }

            DataSet ms = GetDataSet(entity.Source.Connection, false);

            // Only relations whose child table is this entity and which carry a foreign key
            // constraint produce associations, so an entity's associations point from it to its
            // parent tables.
            foreach (DataRelation relation in ms.Relations.Cast<DataRelation>().Where(r => r.ChildTable.TableName == entity.Identifier && r.ChildKeyConstraint != null))
            {
                associations.Add(CreateAssociation(relation.ChildKeyConstraint));
            }

            return associations;
        }
    }
}
