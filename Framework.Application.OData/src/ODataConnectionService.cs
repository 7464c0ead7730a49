/*
 * Reports OData connection capabilities and checks whether a connection's service is reachable by
 * fetching and parsing its $metadata document through ODataSchema. Availability depends only on
 * whether that fetch succeeds, because GetSchema returns a list whenever it returns at all.
 */
using Framework.Application.Data;
using Framework.Application.Infrastructure;

namespace Framework.Application.OData
{
    public class ODataConnectionService : IConnectionService, IProviderService, ILoggable
    {
        #region IConnectionService Members

        public bool CanFilter
        {
            get 
            { 
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the connection can represent foreign keys.
        /// </summary>
        /// <value><c>true</c> if the connection can represent relations, otherwise <c>false</c>.</value>
        public bool MultiTable
        {
            get 
            { 
                return true;
            }
        }

        #endregion
        #region IConnection Members

        public bool IsAvailable(IConnection connection)
        {
            try
            {
                if (connection == null)
                {
                    return false;
                }

                // Any failure, whether network, HTTP or metadata parsing, is caught and reported
                // as unavailable.
                return new ODataSchema().GetSchema(connection) != null;
            }
            catch
            {
                return false;
            }
        }

        public bool NoCatchAvailableTest(IConnection connection)
        {
            if (connection == null)
            {
                return false;
            }

            // Runs the same check as IsAvailable, but exceptions reach the caller, which shows why
            // a connection failed.
            return new ODataSchema().GetSchema(connection) != null;
        }

        #endregion
    }
}
