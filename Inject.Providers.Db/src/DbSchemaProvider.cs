using System;
using System.Collections.Generic;
using System.Data;

using Framework.Application.Data;
using Framework.Reflection;

using Inject.Models.Runtime;

using TypeInfo = Inject.Models.Runtime.TypeInfo;

namespace Inject.Providers
{
	/// <summary>
	/// Base class for all Database related schema providers.  This class defines
	/// basic mechanisms to read sources, entities, properties and associations
	/// from database schema information.
	/// </summary>
	public abstract class DbSchemaProvider : SchemaProvider
	{
		private readonly IDbSchemaAdapter _Provider;
		protected IDbSchemaAdapter Provider
		{
			get { return _Provider; }
		}

		/// <summary>
		/// Index of the database-name restriction, 0 unless a derived provider overrides it.
		/// </summary>
		protected virtual int DatabaseIndex
		{
			get { return 0; }
		}

		protected DbSchemaProvider(IDbSchemaAdapter provider)
		{
			_Provider = provider;
		}

		#region Create methods

		/// <summary>
		/// As opposed to the constructor, CreateSource determines and formats the
		/// data and naming elements of a DataSource. The constructor then receives
		/// a DataSource in a completed form.
		/// </summary>
		/// <param name="row">Contains the raw, undressed data for the
		///     new DataSource.</param>
		/// <returns>A new, formatted DataSource.</returns>
		protected virtual DataSource CreateSource(DataRow row)
		{
			string name = row.Field<string>(Provider.DatabaseNameColumn);
			return new DataSource() { Name = name, Identifier = name };
		}

		/// <summary>
		/// As opposed to the constructor, CreateEntity determines and
		/// formats the naming elements of a DataEntity. The constructor
		/// then receives a DataEntity in a completed form.
		/// </summary>
		/// <param name="row">Contains the raw, undressed data for the
		///     new DataEntity.</param>
		/// <returns>A DataEntity object constructed with the original
		///     element data.</returns>
		protected virtual DataEntity CreateEntity(DataRow row)
		{
			string name = row.Field<string>("TABLE_NAME");
			return new DataEntity() { Name = name, Identifier = name };
		}

		/// <summary>
		/// As opposed to the constructor, CreateProperty determines and
		/// formats the naming elements of a DataProperty. The constructor
		/// then receives a DataProperty in a completed form.
		/// </summary>
		/// <param name="row">Contains the raw, undressed data for the
		///     new DataProperty.</param>
		/// <returns>A DataProperty object constructed with the original
		///     element data.</returns>
		protected virtual DataProperty CreateProperty(DataRow row)
		{
			string name = row.Field<string>(Provider.ColumnNameColumn);
			var property = new DataProperty() { Name = name, Identifier = name };
			property.TypeInfo = CreateTypeInfo(row);
			property.Ordinal = ColumnOrdinal(row);
			property.IsPrimaryKey = IsPrimaryKey(row);
			property.IsNullable = IsNullable(row);
			property.IsReadOnly = IsReadOnly(row);
			property.IsUnique = IsUnique(row);
			property.AutoIncrement = IsAutoIncrement(row);
			property.DefaultValue = DefaultValue(row);
			return property;
		}

		/// <summary>
		/// As opposed to the constructor, CreateAssociation determines and formats
		/// the naming elements of a DataAssociation. The constructor then receives
		/// a new DataAssociation in a completed form.
		/// </summary>
		/// <param name="row">Contains the raw data for the new DataAssociation.</param>
		/// <returns>A DataAssociation object constructed with the original
		///     element data.</returns>
		protected virtual DataAssociation CreateAssociation(DataRow row)
		{
			string name = row.Field<string>("CONSTRAINT_NAME");
			return new DataAssociation()
			{
				Name = name,
				Identifier = name,
				TargetName = row.Field<string>("FKEY_TO_TABLE"),
				SourceName = row.Field<string>("TABLE_NAME")
			};
		}

		/// <summary>
		/// As opposed to the constructor, CreateReference determines and formats
		/// the naming elements of a DataReference. The constructor then receives
		/// a new DataReference in a completed form.
		/// </summary>
		/// <param name="row">Contains the raw data for the new DataReference.</param>
		/// <returns>A DataReference object constructed with the original
		///     element data.</returns>
		protected virtual DataReference CreateReference(DataRow row)
		{
			return new DataReference()
			{
				SourceName = row.Field<string>("FKEY_FROM_COLUMN"),
				TargetName = row.Field<string>("FKEY_TO_COLUMN")
			};
		}

		/// <summary>
		/// Numeric types get precision and scale as well. A missing precision becomes 0, and a
		/// missing scale, or one larger than the precision, becomes 0; e.g. precision 5 with scale
		/// 7 yields precision 5, scale 0.
		/// </summary>
		protected virtual TypeInfo CreateTypeInfo(DataRow row)
		{
			var type = row.Field<Type>("DataType");
			var size = row.Field<int>("ColumnSize");
			if (type.IsNumeric())
			{
				var precision = row.Field<short?>("NumericPrecision");
				var scale = row.Field<short?>("NumericScale");
				if (precision == null)
				{
					precision = 0;
				}
				if (scale == null || scale > precision)
				{
					scale = 0;
				}
				return new NumericTypeInfo()
				{
					Type = type,
					Name = type.Name,
					Size = size,
					Precision = precision.Value,
					Scale = scale.Value
				};
			}
			return new TypeInfo() { Type = type, Name = type.Name, Size = size };
		}

		protected virtual bool IsPrimaryKey(DataRow row)
		{
			return row.Field<bool>("IsKey");
		}

		protected virtual bool IsReadOnly(DataRow row)
		{
			return row.Field<bool>("IsReadOnly");
		}

		/// <summary>
		/// Columns for which this returns true are left out of the properties that GetProperties
		/// builds; the base class hides none.
		/// </summary>
		protected virtual bool IsHidden(DataRow row)
		{
			return false;
		}

		protected virtual bool IsUnique(DataRow row)
		{
			return row.Field<bool>("IsUnique");
		}

		protected virtual bool IsNullable(DataRow row)
		{
			return row.Field<bool>("AllowDBNull");
		}

		protected virtual bool IsAutoIncrement(DataRow row)
		{
			return row.Field<bool>("IsAutoIncrement");
		}

		protected virtual int ColumnOrdinal(DataRow row)
		{
			return row.Field<int>("ColumnOrdinal");
		}

		/// <summary>
		/// The default is read as text, so derived providers returning other types must override
		/// this.
		/// </summary>
		protected virtual object DefaultValue(DataRow row)
		{
			return row.Field<string>("DefaultValue");
		}

		#endregion Create methods

		/// <summary>
		/// Refills the connection's existing collection in place rather than creating a new one,
		/// sorted by database name.
		/// </summary>
		public override IDataSourceCollection GetSources(Connection connection)
		{
			var sources = connection.Sources;
			if (sources.Count > 0)
			{
				sources.Clear();
			}

			var schema = Provider.GetSchema(connection, DbCollectionType.Databases);
			foreach (var row in schema.Select(String.Empty, schema.Columns[Provider.DatabaseNameColumn].ColumnName))
			{
				sources.Add(CreateSource(row));
			}
			return sources;
		}

		public override IDataEntityCollection GetEntities(DataSource source)
		{
			var entities = source.Entities;
			if (entities.Count > 0)
			{
				entities.Clear();
			}

			var schema = Provider.GetSchema(source, DbCollectionType.Tables);
			// Rows are ordered by table name so entities appear alphabetically.
			foreach (var row in schema.Select(String.Empty, Provider.TableNameColumn))
			{
				entities.Add(CreateEntity(row));
			}
			return entities;
		}

		public override IDataPropertyCollection GetProperties(DataEntity entity)
		{
			var properties = entity.Properties;
			if (properties.Count > 0)
			{
				properties.Clear();
			}

			var schema = Provider.GetSchema(entity, DbCollectionType.Columns);
			// Rows are ordered by column name, not by ordinal; the ordinal is kept on each
			// property.
			foreach (var row in schema.Select(String.Empty, Provider.ColumnNameColumn))
			{
				if (!IsHidden(row))
				{
					properties.Add(CreateProperty(row));
				}
			}
			return properties;
		}

		/// <summary>
		/// Foreign-key rows arrive one per column pair. Rows sharing a CONSTRAINT_NAME are grouped
		/// into one association, created from the first such row, and each row adds one column
		/// reference; e.g. a two-column key gives one association with two references.
		/// </summary>
		public override IDataAssociationCollection GetAssociations(DataEntity entity)
		{
			var associations = entity.Associations;
			if (associations.Count > 0)
			{
				associations.Clear();
			}
			var index = new Dictionary<string, DataAssociation>();
			var schema = Provider.GetSchema(entity, DbCollectionType.ForeignColumns);
			foreach (DataRow row in schema.Rows)
			{
				var name = row.Field<string>("CONSTRAINT_NAME");
				DataAssociation association;
				if (!index.TryGetValue(name, out association))
				{
					association = CreateAssociation(row);
					index.Add(name, association);
					associations.Add(association);
				}
				association.References.Add(CreateReference(row));
			}
			return associations;
		}
	}
}
