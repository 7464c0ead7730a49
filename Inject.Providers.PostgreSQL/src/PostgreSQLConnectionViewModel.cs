using Inject.Models.Runtime;

namespace Inject.Providers.PostgreSQL
{
    /// <summary>
    /// The ViewModel for the PostgreSQL ConnectionWindow.
    /// </summary>
    public class PostgreSQLConnectionViewModel : DbConnectionViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PostgreSQLConnectionViewModel"/> class.
        /// </summary>
        public PostgreSQLConnectionViewModel(Connection service)
            : base(service)
        {
        }
    }
}
