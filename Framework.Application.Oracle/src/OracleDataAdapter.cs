/*
 * Oracle data adapter that inserts rows and reads back their generated identity.
 * ExecuteInsertWithIdentity appends a RETURNING clause to the prepared insert and binds a
 * return-value parameter whose Oracle type comes from GetOracleType. It then executes the command
 * and passes the returned value to SetIdentityKey.
 */
using System;
using System.Data;
using Framework.Application.Data;
using Framework.Reflection;
using Oracle.DataAccess.Client;

namespace Framework.Application.Oracle
{
	public class OracleDataAdapter : DbDataAdapter
	{
		public OracleDataAdapter(IDataContext<Guid> context, IDataEntity entity)
			: base(context, entity, new ODPConnectionStringBuilder(), new OracleQueryBuilder())
		{

		}

		private OracleDbType GetOracleType(IDataProperty property)
		{
			// Nullable property types are unwrapped first, so int? maps like int to Int32.
			Type propertyType = TypeExtensions.GetNonNullableType(property.PropertyType);
			switch(Type.GetTypeCode(propertyType))
			{
				case TypeCode.Int16:
					return OracleDbType.Int16;
				case TypeCode.Int32:
					return OracleDbType.Int32;
				case TypeCode.Int64:
					return OracleDbType.Int64;
				// Unsigned integers map to the signed Oracle type of the same width. Types not
				// listed, such as Guid or DateTime, map to Object.
				case TypeCode.UInt16:
					return OracleDbType.Int16;
				case TypeCode.UInt32:
					return OracleDbType.Int32;
				case TypeCode.UInt64:
					return OracleDbType.Int64;
				case TypeCode.Decimal:
					return OracleDbType.Decimal;
				case TypeCode.Double:
					return OracleDbType.Double;
				case TypeCode.Single:
					return OracleDbType.Single;
				case TypeCode.Byte:
					return OracleDbType.Byte;
				case TypeCode.SByte:
					return OracleDbType.Byte;
				case TypeCode.String:
					return OracleDbType.NVarchar2;
				default:
					return OracleDbType.Object;
			}
		}

		protected override void ExecuteInsertWithIdentity(IDbCommand command, IItem item)
		{
			IDataProperty identityProperty =Element.GetIdentityProperty();
			OracleQueryBuilder formatter   = Formatter as OracleQueryBuilder;
			// The clause names the parameter :newid, which must match the ParameterName set below.
			command.CommandText           += string.Format(" returning {0} into :newid", formatter.Names.Format(identityProperty));

			OracleParameter parameter = command.CreateParameter() as OracleParameter;
			parameter.ParameterName   = ":newid";
			parameter.Value           = System.DBNull.Value;
			parameter.Direction       = ParameterDirection.ReturnValue;
			parameter.OracleDbType    = GetOracleType(identityProperty);
			command.Parameters.Add(parameter);

			command.ExecuteNonQuery();

			SetIdentityKey(item, parameter.Value);
		}
	}
}
