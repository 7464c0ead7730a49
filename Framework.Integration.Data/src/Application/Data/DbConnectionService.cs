/*
 * Checks whether a connection's database can be reached. It builds a connection string with the
 * provider's service factory, gets a connection adapter from DbConnectionFactory and tests whether
 * its state is Open. IsAvailable returns false on any exception, while NoCatchAvailableTest lets
 * exceptions reach the caller. Both return false for a null connection or a missing provider.
 */
using System.Data;

namespace Framework.Application.Data
{
    /// <summary>
    /// Provides a database provider independent implementation of <see cref="IConnectionService" />.
    /// </summary>
    public class DbConnectionService : IConnectionService
    {
        /// <see cref="IConnectionService.CanFilter" />
        //------------------------ <IConnectionService> -----------------------/
        public virtual bool CanFilter
        {
            get { return true; }
        }
        /// <see cref="IConnectionService.MultiTable" />
        public bool MultiTable
        {
            get { return true; }
        }

        /// <see cref="IConnectionService.IsAvailable" />
        public bool IsAvailable(IConnection connection)
        {
            // assure we have a valid connection.
            if (connection == null)
                return false;
            // get the connection provider.
            IProvider provider = connection.GetProvider();
            if (provider == null)
                return false;

            // Any failure, whether in building the connection string or in creating the
            // connection, is reported as unavailable rather than thrown.
            try
            {
                IDbConnectionFactory factory = new Integration.Data.DbConnectionFactory(provider.Invariant, provider.GetServiceFactory().Create<IConnectionStringBuilder>().Build(connection));

                // The using block disposes the adapter right after the state check, so the test
                // keeps no connection.
                using (DbConnectionAdapter c = factory.Create())
                {
                    return c.Connection.State == ConnectionState.Open;
                }
            }
            catch { return false; }
        }

        /// <see cref="IConnectionService.NoCatchAvailableTest" />
        public bool NoCatchAvailableTest(IConnection connection)
        {
            // assure we have a valid connection.
            if (connection == null)
                return false;
            // get the connection provider.
            IProvider provider = connection.GetProvider();
            if (provider == null)
                return false;

            // These are the same steps as IsAvailable without the catch, so the caller sees the
            // exception itself.
            IDbConnectionFactory factory = new Integration.Data.DbConnectionFactory(provider.Invariant, provider.GetServiceFactory().Create<IConnectionStringBuilder>().Build(connection));

            using (var c = factory.Create())
            {
                return c.Connection.State == ConnectionState.Open;
            }
        }
        //------------------------ </IConnectionService> ----------------------/
    }
}
