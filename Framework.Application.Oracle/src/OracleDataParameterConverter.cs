/*
 * Converts parameter values for Oracle: Guid values are sent as strings of size 40, and every
 * other type is left to the base converter.
 */
using System;
using System.Data;
using Framework.Application.Data;

namespace Framework.Application.Oracle
{
	public class OracleDataParameterConverter : DbDataParameterConverter
	{
		protected override void ConvertNonNull(IDbDataParameter parameter, Type type, int providerType, object item)
		{
			if(type == typeof(Guid))
			{
				parameter.Value     = item.ToString();
				parameter.DbType    = DbType.String;
				parameter.Size      = 40;
			}
			else
			{
				base.ConvertNonNull(parameter, type, providerType, item);
			}
		}
	}
}
