using System.Collections.Generic;
using System.Data;
using Framework.Application.Data;
using Framework.Application.Mysql;
using Inject.Providers.Mysql;
using Xunit;

namespace Eety.Tests.Providers.Databases
{
    public class MysqlTests : ServerTests
    {
        public MysqlTests()
            : base("MySql.Data.MySqlClient", Db.Settings("EETY_MYSQL"), "Server", "User ID", null,
                "CREATE TABLE eety_parent (id INT PRIMARY KEY, name VARCHAR(40))",
                "CREATE TABLE eety_child (id INT AUTO_INCREMENT PRIMARY KEY, parent_id INT, note VARCHAR(40) DEFAULT 'n', CONSTRAINT fk_parent FOREIGN KEY (parent_id) REFERENCES eety_parent (id))")
        {
        }

        protected override IDbSchemaAdapter Adapter => new MysqlSchemaAdapter();

        protected override IDataEntityService Service => new MysqlEntityService();

        protected override string KeyColumn => "IsKey";

        protected override string Quote(string name) => "`" + name + "`";

        protected override void CheckColumns(Dictionary<string, DataRow> columns)
        {
            Assert.Contains("n", (string)columns["note"]["DefaultValue"]);
        }
    }

    /// <summary>
    /// The schema provider's reading of the column rows, no server needed.
    /// </summary>
    public class MysqlSchemaProviderTests
    {
        private sealed class Columns : MysqlSchemaProvider
        {
            public bool Hidden(bool value)
            {
                var table = new DataTable();
                table.Columns.Add("IsHidden", typeof(bool));
                return IsHidden(table.Rows.Add(value));
            }
        }

        [Fact]
        public void ColumnsAreHiddenOnlyWhenTheirRowSaysSo()
        {
            Assert.False(new Columns().Hidden(false));
            Assert.True(new Columns().Hidden(true));
        }
    }
}
