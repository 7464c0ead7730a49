using Framework.Application.Data;

using MySql.Data.MySqlClient;

namespace Framework.Application.Mysql
{
    public class MysqlProviderAvailable : IProviderAvailable
    {
        /// <summary>
        /// Available when the MySQL client factory loads; any failure reports unavailable.
        /// </summary>
        public bool IsAvailable(IProvider provider)
        {
            try
            {
                return MySqlClientFactory.Instance != null;
            }
            catch
            {
                return false;
            }
        }
    }
}
