using System.Data.Common;

using Framework.Application.Data;

namespace Framework.Application.Mysql
{
    /// <summary>
    /// Represents a MySql Database object and allows its iteraction like creation and destruction.
    /// </summary>
    public class MysqlEntityDefinition : DbEntityDefinition
    {
        /// <summary>
        /// Initializes a new instance of <see cref="MysqlEntityDefinition"/>.
        /// </summary>
        /// <param name="entity">The entity to wich the definition belongs.</param>
        public MysqlEntityDefinition(IDataEntity entity, bool keepConnectionAlive)
            : base(entity, new MysqlConnectionStringBuilder(), new MysqlQueryBuilder(), keepConnectionAlive) { }

        /// <summary>
        /// Initializes a new instance of <see cref="MysqlEntityDefinition"/>.
        /// </summary>
        /// <param name="entity">The entity to wich the definition belongs.</param>
        public MysqlEntityDefinition(IDataEntity entity)
            : base(entity, new MysqlConnectionStringBuilder(), new MysqlQueryBuilder()) { }

        /// <summary>
        /// Tables can always be created through this definition. CanDrop is not overridden here, so
        /// dropping follows the base class.
        /// </summary>
        public override bool CanCreate { get { return true; } }
    }
}
