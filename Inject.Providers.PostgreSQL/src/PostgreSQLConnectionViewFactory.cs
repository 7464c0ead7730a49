using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Providers.PostgreSQL
{
    /// <summary>
    /// Factory that creates PostgreSQL connection views.
    /// </summary>
    public class PostgreSQLConnectionViewFactory : IConnectionViewFactory
    {
        /// <summary>
        /// Creates the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <returns>
        /// An instance of type IConnectionView.
        /// </returns>
        public IConnectionView Create(IProvider provider)
        {
            // The "as" cast gives null when the provider is not a Provider, and that null is
            // passed on to the view.
            return new PostgreSQLConnectionView(provider as Provider);
        }

        /// <summary>
        /// Creates the specified connection.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>
        /// An instance of type IConnectionView.
        /// </returns>
        public IConnectionView Create(IConnection connection)
        {
            // Likewise, a connection that is not a Connection reaches the view as null.
            return new PostgreSQLConnectionView(connection as Connection);
        }
    }
}
