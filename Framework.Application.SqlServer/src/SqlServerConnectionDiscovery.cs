/*
 * Lists the SQL Server instances visible on the network on a background thread and adds each one
 * to the Servers collection of the enumeration the caller passes in. Discover hands the
 * enumeration to the worker, and OnDiscoveryWork maps the ServerName, InstanceName and Version
 * columns of SqlDataSourceEnumerator's table into Server objects.
 */
using Framework.Application.Data;
using System;
using System.Data;
using System.Data.Sql;
using System.ComponentModel;

namespace Framework.Application.SqlServer
{
    public sealed class SqlServerConnectionDiscovery : IServerDiscovery
    {
        private readonly BackgroundWorker _Worker;
        private BackgroundWorker Worker { get { return _Worker; } }

        public SqlServerConnectionDiscovery()
        {
            _Worker = new BackgroundWorker();
            _Worker.DoWork += new DoWorkEventHandler(OnDiscoveryWork);
        }

        public void Discover(IServerEnumeration enumeration)
        {
            // A null enumeration or a call while a scan is still running is ignored, so the
            // results of the first scan are not mixed with a second one.
            if(enumeration != null &&
               !Worker.IsBusy)
            {
                // The enumeration arrives as e.Argument in OnDiscoveryWork, which runs on a
                // thread-pool thread.
                Worker.RunWorkerAsync(enumeration);
            }
        }

        #region Helpers
        private void OnDiscoveryWork(Object sender, DoWorkEventArgs e)
        {
            IServerEnumeration enumerations = e.Argument as IServerEnumeration;

            if(enumerations != null)
            {
                SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
                DataTable rows = instance.GetDataSources();

                foreach(DataRow row in rows.Rows)
                {
                    enumerations.Servers.Add(new Server()
                    {
                        Name = row.Field<String>("ServerName"),
                        Instance = row.Field<String>("InstanceName"),
                        Version = row.Field<String>("Version"),
                    });
                }
            }
        }
        #endregion
    }
}
