using Framework.Application.Data;

using Npgsql;

namespace Framework.Application.PostgreSQL
{
    public class PostgreSQLProviderAvailable : IProviderAvailable
    {
        /// <summary>
        /// Available when the Npgsql factory loads; any failure reports unavailable.
        /// </summary>
        public bool IsAvailable(IProvider provider)
        {
            try
            {
                return NpgsqlFactory.Instance != null;
            }
            catch
            {
                return false;
            }
        }
    }
}
