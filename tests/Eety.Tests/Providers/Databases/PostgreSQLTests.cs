using System;
using System.Collections.Generic;
using System.Data;
using Eety.Tests.Application;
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

        [Fact]
        public void DeleteEmptiesATableThatHasAnAssociation()
        {
            if (Source == null)
                return;
            var association = Fake<IDataAssociation>.Of(m => m == "get_Name" || m == "get_Identifier" ? "eety_child_parent_id_fkey" : null);
            var uid = Guid.NewGuid();
            var child = Fake<IDataEntity>.Of(m => m == "GetDataSource" ? Source : m == "get_Name" || m == "get_Identifier" ? "eety_child"
                : m == "get_Schema" ? "public" : m == "get_EntityUid" ? uid : m == "GetProperties" ? new List<IDataProperty>()
                : m == "GetAssociations" ? new List<IDataAssociation> { association } : m.StartsWith("get_Can") ? (object)true : null);
            using (var connection = Open())
            {
                Db.Execute(connection, "INSERT INTO eety_child (parent_id, note) VALUES (1, 'a')");

                Service.CreateDataManipulation(child).Delete();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT COUNT(*) FROM eety_child";
                    Assert.Equal(0L, Convert.ToInt64(command.ExecuteScalar()));
                }
            }
        }
    }
}
