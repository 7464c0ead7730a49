namespace Framework.Application.SqlServerCe
{
    using System.Data.SqlServerCe;
    using Framework.Application.Data;

    public class SqlServerCeProviderAvailable : IProviderAvailable
    {
        /// <summary>
        /// Available when the SQL Server Compact factory loads; any failure reports unavailable.
        /// </summary>
        public bool IsAvailable(IProvider provider)
        {
            try
            {
                return SqlCeProviderFactory.Instance != null;
            }
            catch
            {
                return false;
            }
        }
    } // SqlServerCeProviderAvailable
} // Framework.Application.SqlServerCe
