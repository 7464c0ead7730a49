/*
 * Lists Oracle data sources on a background worker and adds them to a server enumeration supplied
 * by the caller. Discover starts the single worker. OnDiscoveryWork gets the Oracle factory
 * through the provider locator and asks its data source enumerator for a table. Each row that has
 * a service name becomes a Server.
 */
using System.ComponentModel;
using System.Data;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Oracle.DataAccess.Client;

namespace Framework.Application.Oracle
{
	public sealed class OracleConnectionDiscovery : IServerDiscovery, ILoggable
	{
		private readonly BackgroundWorker _Worker;

		private BackgroundWorker Worker
		{
			get{ return _Worker; }
		}

		public OracleConnectionDiscovery()
		{
			_Worker = new BackgroundWorker();
			_Worker.DoWork += OnDiscoveryWork;
		}

		public void Discover(IServerEnumeration enumeration)
		{
			// A null enumeration is ignored, and so is a call made while a discovery is still
			// running, so overlapping calls never start a second scan.
			if(enumeration != null && !Worker.IsBusy)
			{
				Worker.RunWorkerAsync(enumeration);
			}
		}

		private void OnDiscoveryWork(object sender, DoWorkEventArgs e)
		{
			IServerEnumeration enumeration = e.Argument as IServerEnumeration;
			if(enumeration != null)
			{
				OracleClientFactory factory = DbProviderFactoryLocator.Instance.ResolveOrRegister<OracleClientFactory>(enumeration.Provider.Invariant, () => { return OracleClientFactory.Instance; });
				if(factory != null && factory.CanCreateDataSourceEnumerator)
				{
					OracleDataSourceEnumerator oracleEnum = factory.CreateDataSourceEnumerator() as OracleDataSourceEnumerator;
					System.Data.DataTable dt = oracleEnum.GetDataSources();
					foreach(System.Data.DataRow dr in dt.Rows)
					{
						// Rows without a service name are skipped, and Servers is filled from the
						// worker thread.
						if(!string.IsNullOrEmpty(dr.Field<string>("ServiceName")))
						{
							enumeration.Servers.Add(new Server()
							{
								Name     = dr.Field<string>("ServerName"),
								Instance = dr.Field<string>("InstanceName"),
								Service  = dr.Field<string>("ServiceName"),
								Protocol = dr.Field<string>("Protocol"),
								Port     = dr.Field<string>("Port")
							});
						}
					}
				}
			}
		}
	}
}
