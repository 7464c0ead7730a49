/*
 * Specializes the shared source definition for PostgreSQL with its connection-string and query
 * builders, and reports that creation is supported.
 */
using Framework.Application.Data;

namespace Framework.Application.PostgreSQL
{
    public class PostgreSQLSourceDefinition : DbSourceDefinition
    {
        public PostgreSQLSourceDefinition(IDataSource element) : base(element, new PostgreSQLConnectionStringBuilder(), new PostgreSQLQueryBuilder())
        {
        }

        public override bool CanCreate => true;
    }
}
