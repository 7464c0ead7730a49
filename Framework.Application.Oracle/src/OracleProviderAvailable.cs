/*
 * Reports ODP.NET as usable when its factory instance can be obtained. Any exception yields false,
 * and the provider argument is ignored.
 */
using Framework.Application.Data;
using Oracle.DataAccess.Client;

namespace Framework.Application.Oracle
{
	public class OracleProviderAvailable : IProviderAvailable
	{
		public bool IsAvailable(IProvider provider)
		{
			try
			{
				if(OracleClientFactory.Instance != null)
					return true;
				return false;
			}
			catch
			{
				return false;
			}
		}
	}
}
