using System.Collections.Generic;
using System.Data;
using Framework.Application.Data;
using Framework.Application.PostgreSQL;
using Xunit;

namespace Eety.Tests.Providers.Databases
{
    public class PostgreSQLTests : ServerTests
    {
        public PostgreSQLTests()
            : base("Npgsql", Db.Settings("EETY_PGSQL"), "Host", "Username", "public",
                "CREATE TABLE eety_parent (id INT PRIMARY KEY, name VARCHAR(40))",
                "CREATE TABLE eety_child (id SERIAL PRIMARY KEY, parent_id INT REFERENCES eety_parent (id), note VARCHAR(40) DEFAULT 'n')")
        {
        }

        protected override IDbSchemaAdapter Adapter => new PostgreSQLSchemaAdapter();

        protected override IDataEntityService Service => new PostgreSQLEntityService();

        protected override string KeyColumn => "is_Key";

        protected override void CheckColumns(Dictionary<string, DataRow> columns)
        {
            Assert.StartsWith("nextval", (string)columns["id"]["COLUMN_DEFAULT"]);
            Assert.Equal("int4", columns["parent_id"]["UDT_NAME"]);
        }
    }
}
