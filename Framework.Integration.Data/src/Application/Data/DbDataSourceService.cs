/*
 * Base for data source services: subclasses supply the definition and manipulation objects, and
 * IsAvailable probes a source by opening a connection to it.
 */
using System.Data;

namespace Framework.Application.Data
{
    public abstract class DbDataSourceService : IDataSourceService
    {
        #region Contructor(s)
        protected DbDataSourceService() 
        { }
        #endregion

        #region IDataSourceService Members
        public abstract IDataDefinition CreateDataDefinition(IDataSource source);
        public abstract IDataManipulation CreateDataManipulation(IDataSource source);
        /// <summary>
        /// Returns false for a null source, a source with no connection or provider, or any
        /// exception from building the connection string or opening the connection. Otherwise it
        /// reports whether the opened connection is in the Open state, and the using block then
        /// disposes the adapter, which closes the connection outside a DbConnectionScope.
        /// </summary>
        public virtual bool IsAvailable(IDataSource source)
        {
            if (source == null || source.GetConnection() == null) 
                return false;
            IProvider provider = source.GetConnection().GetProvider();
            if (provider == null) 
                return false;
            try
            {
                string connectionString = provider
                    .GetServiceFactory()
                    .Create<IConnectionStringBuilder>()
                    .Build(source);
                using (DbConnectionAdapter adapter = new Framework.Integration.Data.DbConnectionFactory(
                    provider.Invariant, 
                    connectionString).Create())
                {
                    return adapter.Connection.State == ConnectionState.Open;
                }
            }
            catch 
            {
                return false;
            }
        }
        #endregion
    }
}
