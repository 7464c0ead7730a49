/*
 * Adds a parameter to a command, named by the token plus the command's current parameter count:
 * token "@p" on an empty command gives "@p0", then "@p1".
 */
using System.Data;

namespace Framework.Integration.Data
{
    public sealed class DataParameterFactory
    {
        public static IDbDataParameter Create(IDbCommand Command, string parameterToken, object value)
        {
            IDbDataParameter parameter = Command.CreateParameter();
            parameter.ParameterName = string.Format("{0}{1}", parameterToken, Command.Parameters.Count);
            new Framework.Application.Data.DbDataParameterConverter().Convert(parameter, value);
            Command.Parameters.Add(parameter);
            return parameter;
        }
    }
}
