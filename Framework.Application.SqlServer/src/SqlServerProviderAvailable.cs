using Framework.Application.Data;

using System.Data.SqlClient;

namespace Framework.Application.SqlServer
{
    public class SqlServerProviderAvailable : IProviderAvailable
    {
        /// <summary>
        /// Available when the SQL Server client factory loads; any failure reports unavailable.
        /// </summary>
        public bool IsAvailable(IProvider provider)
        {
            try
            {
                return SqlClientFactory.Instance != null;
            }
            catch
            {
                return false;
            }
        }
    }
}
