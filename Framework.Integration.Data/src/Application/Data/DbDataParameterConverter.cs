using System;
using System.Data;

namespace Framework.Application.Data
{
    /// <summary>
    /// Puts a value into a command parameter with the DbType of its CLR type; null goes as DBNull.
    /// Providers override ConvertNonNull for types their driver takes otherwise.
    /// </summary>
    public class DbDataParameterConverter
    {
        public void Convert(IDbDataParameter parameter, object value)
        {
            if (value == null || value == DBNull.Value)
                parameter.Value = DBNull.Value;
            else
                ConvertNonNull(parameter, value.GetType(), 0, value);
        }

        public void Convert(IDataProperty property, IDbDataParameter parameter, object value)
        {
            if (value == null || value == DBNull.Value)
            {
                parameter.DbType = Type2DbTypeConverter.Convert(property.PropertyType);
                parameter.Value = DBNull.Value;
            }
            else
                ConvertNonNull(parameter, property.PropertyType, property.ProviderType, value);
        }

        protected virtual void ConvertNonNull(IDbDataParameter parameter, Type type, int providerType, object item)
        {
            parameter.DbType = Type2DbTypeConverter.Convert(type);
            parameter.Value = item;
        }
    }
}
