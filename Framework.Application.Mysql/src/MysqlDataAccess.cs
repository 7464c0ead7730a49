using Framework.Application.Data;

namespace Framework.Application.Mysql
{
    /// <summary>
    /// Represents a data access interface that manages the Mysql entities (tables).
    /// </summary>
    public class MysqlDataAccess : DbDataAccess
    {
        /// <summary>
        /// Initializes a new instance of <see cref="MysqlDataAccess"/>.
        /// </summary>
        /// <param name="entity">The entity to which belongs the data access.</param>
        public MysqlDataAccess(IDataEntity entity) 
            : base (entity, new MysqlConnectionStringBuilder(), new MysqlQueryBuilder()) { }    
    }
}
