using System.Data.OleDb;
using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    public class MsAccessProviderAvailable : IProviderAvailable
    {
        /// <summary>
        /// Available when the OLE DB factory loads; any failure reports unavailable.
        /// </summary>
        public bool IsAvailable(IProvider provider)
        {
            try
            {
                return OleDbFactory.Instance != null;
            }
            catch
            {
                return false;
            }
        }
    }
}
