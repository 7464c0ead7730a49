/*
 * Specializes the shared entity definition for PostgreSQL by passing its connection-string and
 * query builders to the base.
 */
using Framework.Application.Data;

namespace Framework.Application.PostgreSQL
{
    public class PostgreSQLEntityDefinition : DbEntityDefinition
    {
        /// <summary>
        /// keepConnectionAlive goes to the base; the other constructor leaves it to the base
        /// default.
        /// </summary>
        public PostgreSQLEntityDefinition(IDataEntity entity, bool keepConnectionAlive) : base(entity, new PostgreSQLConnectionStringBuilder(), new PostgreSQLQueryBuilder(), keepConnectionAlive)  { }
        public PostgreSQLEntityDefinition(IDataEntity entity): base(entity, new PostgreSQLConnectionStringBuilder(), new PostgreSQLQueryBuilder()) { }
        /// <summary>
        /// Reports that entities can be created.
        /// </summary>
        public override bool CanCreate => true;
    }
}
