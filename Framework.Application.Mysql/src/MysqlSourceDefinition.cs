using System.Data.Common;

using Framework.Application.Data;

namespace Framework.Application.Mysql
{
    /// <summary>
    /// Represents a MySql source definition (database) and allows its iteraction like creation and destruction.
    /// </summary>
    public class MysqlSourceDefinition : DbSourceDefinition
    {
        /// <summary>
        /// Initializes a new instance of <see cref="MysqlSourceDefinition"/>.
        /// </summary>
        public MysqlSourceDefinition(IDataSource element)
            : base(element, new MysqlConnectionStringBuilder(), new MysqlQueryBuilder()) { }

        /// <summary>
        /// Creating the database is always allowed for this source.
        /// </summary>
        public override bool CanCreate { get { return true; } }

        /// <summary>
        /// Dropping the database is always allowed as well.
        /// </summary>
        public override bool CanDrop { get { return true; } }
    }
}
