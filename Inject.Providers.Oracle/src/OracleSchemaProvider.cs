/*
 * Maps rows of Oracle catalog metadata to the runtime model's entities, type descriptions and
 * column flags by overriding the row-mapping hooks of DbSchemaProvider, which is built on
 * OracleSchemaAdapter. Each method reads fixed catalog column names from the row it is given, and
 * numeric catalog values arrive as decimal, so they are narrowed to short or int.
 */
using System;
using System.Data;
using Framework.Collections;
using Framework.Application.Data;
using Framework.Application.Oracle;
using Framework.Reflection;
using Oracle.DataAccess.Client;
using M = Inject.Models.Runtime;

namespace Inject.Providers.Oracle
{
  public class OracleSchemaProvider : DbSchemaProvider
  {
    #region private fields
    private const string EmptyString = " ";
    #endregion

    #region ctor
    public OracleSchemaProvider()
      : base(new OracleSchemaAdapter())
    { }
    #endregion

    #region overrides
    protected override M::DataEntity CreateEntity(System.Data.DataRow row)
    {
      string identifier = row.Field<string>("OBJECT_NAME");

      string type = row.Field<string>("OBJECT_TYPE");

      M::DataEntity entity = new M::DataEntity { Name = identifier, Identifier = identifier };

      // Views are marked as refusing deletes, updates and inserts, while every other object type
      // keeps the DataEntity defaults.
      if (type == "VIEW")
      {
        entity.CanDelete = false;
        entity.CanUpdate = false;
        entity.CanInsert = false;
      }

      return entity;
    }

    protected override M::TypeInfo CreateTypeInfo(DataRow row)
    {
      // A missing precision or scale becomes 0, and the explicit casts narrow the catalog's
      // decimal values.
      short precision = row.IsNull("DATA_PRECISION") ? (short)0 : (short)row.Field<decimal>("DATA_PRECISION");

      short scale = row.IsNull("DATA_SCALE") ? (short)0 : (short)row.Field<decimal>("DATA_SCALE");

      int length = row.IsNull("DATA_LENGTH") ? 0 : (int)row.Field<decimal>("DATA_LENGTH");

      string typeName = row.Field<string>("DATA_TYPE");

      OracleDbType provider;

      Type type;

      // A precision of 0 selects the name-only lookups; for example NUMBER with precision 10 and
      // scale 2 uses the three-argument overloads, while VARCHAR2 with null precision uses the
      // name-only ones.
      if (precision == 0)
      {
        type = OracleDataTypeConverter.GetType(typeName);
        provider = OracleDataTypeConverter.GetProviderType(typeName);
      }
      else
      {
        type = OracleDataTypeConverter.GetType(typeName, precision, scale);
        provider = OracleDataTypeConverter.GetProviderType(typeName, precision, scale);
      }

      // Only numeric CLR types also carry precision and scale; all others get just the type,
      // provider code and size.
      if (type.IsNumeric())
      {
        return new M::NumericTypeInfo
        {
          Type = type,
          Name = type.Name,
          ProviderType = (int)provider,
          Size = length,
          Precision = precision,
          Scale = scale
        };
      }

      return new M::TypeInfo
      {
        Type = type,
        Name = type.Name,
        ProviderType = (int)provider,
        Size = length
      };
    }


    protected override bool IsPrimaryKey(DataRow row)
    {
      // A null IS_KEY counts as not part of the key.
      return !row.IsNull("IS_KEY") && row.Field<bool>("IS_KEY");
    }

    protected override bool IsReadOnly(DataRow row)
    {
      return false;
    }

    protected override bool IsUnique(DataRow row)
    {
      // A null IS_UNIQUE counts as not unique.
      return !row.IsNull("IS_UNIQUE") && row.Field<bool>("IS_UNIQUE");
    }

    protected override bool IsNullable(DataRow row)
    {
      string text = row.Field<string>("NULLABLE");
      // Only the exact text Y means nullable, so N, null or any other value gives false.
      return text == "Y" ? true : false;
    }

    protected override bool IsAutoIncrement(DataRow row)
    {
      return false;
    }

    protected override int ColumnOrdinal(DataRow row)
    {
      // COLUMN_ID starts at 1, so it is shifted to a zero-based ordinal (COLUMN_ID 1 gives 0), and
      // a null COLUMN_ID gives -1.
      return !row.IsNull("COLUMN_ID") ? (int)row.Field<decimal>("COLUMN_ID") - 1 : -1;
    }

    protected override object DefaultValue(DataRow row)
    {
      // The default is returned as the raw catalog text, or null when the column has none.
      object data = row.Field<string>("DATA_DEFAULT");

      return data;
    }
    #endregion
  }
}
