using System.Data.Common;
using System.IO;
using Framework.Application.Data;
using Framework.Application.Sqlite;

namespace Eety.Tests.Providers.Databases
{
    public class SqliteTests : ServerTests
    {
        private static readonly string File = Path.Combine(Path.GetTempPath(), "eety-tests.sqlite");

        public SqliteTests()
            : base("System.Data.SQLite", new DbConnectionStringBuilder { { "Data Source", File } }, "Data Source", null, null,
                "CREATE TABLE eety_parent (id INTEGER PRIMARY KEY, name TEXT)",
                "CREATE TABLE eety_child (id INTEGER PRIMARY KEY AUTOINCREMENT, parent_id INTEGER REFERENCES eety_parent (id), note TEXT DEFAULT 'n')")
        {
        }

        protected override IDbSchemaAdapter Adapter => new SqliteSchemaAdapter();

        protected override IDataEntityService Service => new SqliteEntityService();

        protected override string KeyColumn => "IsKey";
    }
}
