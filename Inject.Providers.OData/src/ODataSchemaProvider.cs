/*
 * Reads an OData service's schema as ADO.NET DataSets and maps it onto the program's model: each
 * DataSet becomes a source, each DataTable an entity, each DataColumn a property and each foreign
 * key constraint an association. GetSources reloads the schema into a per-instance cache, while
 * GetEntities, GetProperties and GetAssociations reuse that cache. They find their set again by
 * matching the source's Identifier, which holds the set's Namespace, and their table by the
 * entity's Identifier, which holds the table name. Each Get method clears its target collection
 * before refilling it, so repeated calls do not duplicate items.
 */
using Framework.Application.OData;
using Inject.Models.Runtime;
using Framework.Reflection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Inject.Providers.OData
{
    public class ODataSchemaProvider : SchemaProvider
    {
        /// <summary>
        /// Schema cache filled by GetDataSets; it stays null until the first load.
        /// </summary>
        private IEnumerable<DataSet> DataSets { get; set; }

        /// <summary>
        /// Returns the cached sets and loads them only when nothing is cached yet or force is true;
        /// once filled, the cache is returned for whatever connection is passed, so a different
        /// connection needs a forced load.
        /// </summary>
        private IEnumerable<DataSet> GetDataSets(Connection connection, bool force)
        {
            if (this.DataSets == null || force)
            {
                this.DataSets = new ODataSchema().GetSchema(connection);
            }
            return this.DataSets;
        }

        /// <summary>
        /// Entities are marked read-only, with no insert, update or delete offered, and Schema
        /// takes the table's Namespace.
        /// </summary>
        private DataEntity CreateEntity(DataTable table)
        {
            DataEntity entity = new DataEntity();

            entity.Name = table.TableName;
            entity.Identifier = table.TableName;
            entity.Schema = table.Namespace;
            entity.CanInsert = false;
            entity.CanUpdate = false;
            entity.CanDelete = false;

            return entity;
        }

        /// <summary>
        /// Name shows the column's caption, while Identifier keeps the column name that lookups
        /// use.
        /// </summary>
        protected virtual DataProperty CreateProperty(DataColumn column)
        {
            DataProperty property = new DataProperty();

            property.Name = column.Caption;
            property.Identifier = column.ColumnName;
            property.TypeInfo = this.CreateTypeInfo(column);
            property.Ordinal = column.Ordinal;
            property.IsPrimaryKey = column.Table.PrimaryKey.Contains(column);
            property.IsNullable = column.AllowDBNull;
            property.IsReadOnly = column.ReadOnly;
            property.IsUnique = column.Unique;
            property.AutoIncrement = column.AutoIncrement;
            // DataColumn uses DBNull to mean no default; it is mapped to null so callers see a
            // plain missing value.
            property.DefaultValue = column.DefaultValue == System.DBNull.Value ? null : column.DefaultValue;

            return property;
        }

        /// <summary>
        /// Source is the child table that holds the key and target is the referenced parent table;
        /// the constraint name serves as both name and identifier.
        /// </summary>
        protected virtual DataAssociation CreateAssociation(ForeignKeyConstraint foreignKey)
        {
            var association = new DataAssociation { Name = foreignKey.ConstraintName, Identifier = foreignKey.ConstraintName, SourceName = foreignKey.Table.TableName, TargetName = foreignKey.RelatedTable.TableName };
            return this.CreateReferences(association, foreignKey);
        }

        /// <summary>
        /// Numeric types get a NumericTypeInfo; every other type keeps MaxLength as its size, which
        /// DataColumn leaves at -1 when no limit is set.
        /// </summary>
        protected virtual TypeInfo CreateTypeInfo(DataColumn column)
        {
            Type type = column.DataType;
            if (type.IsNumeric())
            {
                return new NumericTypeInfo(type);
            }
            return new TypeInfo() { Type = type, Name = type.Name, Size = column.MaxLength };
        }

        /// <summary>
        /// Columns and RelatedColumns are paired by position: for a key Orders(CustomerId) that
        /// references Customers(Id), index 0 gives a reference from CustomerId to Id.
        /// </summary>
        protected virtual DataAssociation CreateReferences(DataAssociation association, ForeignKeyConstraint foreignKey)
        {
            for (int index = 0, total = foreignKey.Columns.Length; index < total; index++)
            {
                association.References.Add(new DataReference() { SourceName = foreignKey.Columns[index].ColumnName, TargetName = foreignKey.RelatedColumns[index].ColumnName });
            }
            return association;
        }

        public override IDataSourceCollection GetSources(Connection connection)
        {
            // Refills the connection's own collection in place after a forced reload, so its
            // sources follow the service's current schema.
            var sources = connection.Sources;
            if (sources.Count > 0) { sources.Clear(); }
            foreach (var set in this.GetDataSets(connection, true))
            {
                sources.Add(new DataSource() { Name = set.DataSetName, Identifier = set.Namespace });
            }
            return sources;
        }

        public override IDataEntityCollection GetEntities(DataSource source)
        {
            var entities = source.Entities;
            if (entities.Count > 0) { entities.Clear(); }
            // SingleOrDefault gives null when no set has the source's namespace, which leaves the
            // collection empty, and it throws if two sets share that namespace.
            var set = this.GetDataSets(source.Connection, false).SingleOrDefault(d => d.Namespace == source.Identifier);
            if (set != null)
            {
                foreach (var table in set.Tables.Cast<DataTable>())
                {
                    entities.Add(this.CreateEntity(table));
                }
            }
            return entities;
        }

        public override IDataPropertyCollection GetProperties(DataEntity entity)
        {
            var properties = entity.Properties;
            if (properties.Count > 0) { properties.Clear(); }
            var set = this.GetDataSets(entity.Source.Connection, false).SingleOrDefault(d => d.Namespace == entity.Source.Identifier);
            if (set != null)
            {
                // Tables are matched by name against the entity's Identifier, which CreateEntity
                // set to the table name.
                var table = set.Tables.Cast<DataTable>().SingleOrDefault(t => t.TableName == entity.Identifier);
                if (table != null)
                {
                    foreach (var column in table.Columns.Cast<DataColumn>())
                    {
                        properties.Add(this.CreateProperty(column));
                    }
                }
            }
            return properties;
        }

        public override IDataAssociationCollection GetAssociations(DataEntity entity)
        {
            var associations = entity.Associations;
            if (associations.Count > 0) { associations.Clear(); }
            var set = this.GetDataSets(entity.Source.Connection, false).SingleOrDefault(d => d.Namespace == entity.Source.Identifier);
            if (set != null)
            {
                // Only relations in which this entity is the child are taken, and only those
                // backed by a foreign key constraint, since the association is built from that
                // constraint.
                foreach (var relation in set.Relations.Cast<DataRelation>().Where(r => r.ChildTable.TableName == entity.Identifier && r.ChildKeyConstraint != null))
                {
                    associations.Add(this.CreateAssociation(relation.ChildKeyConstraint));
                }
            }
            return associations;
        }
    }
}
