using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Linq;
using System.Reflection;
using Eety.Tests.Providers.Databases;
using Framework.Application.Data;
using Framework.Application.SqlServer;
using Inject.Models.Runtime;
using Inject.Providers;
using Oracle.DataAccess.Client;
using Xunit;
using TypeInfo = Inject.Models.Runtime.TypeInfo;

namespace Eety.Tests.Providers.Plugins
{
    /// <summary>
    /// The plug-ins found beside each other, and the rules of those whose servers don't run here.
    /// </summary>
    public class PluginRulesTests
    {
        [Fact]
        public void EveryExportedFactoryIsListedByNameAndServesItsProvider()
        {
            var providers = Plugins.Join();

            Assert.Equal(new[] { "Delimited Text File", "Excel File", "Fixed-format Text File", "Microsoft Access", "Microsoft Sql Server",
                "Microsoft Sql Server Compact", "Microsoft Sql Server Database File", "MySQL", "OData", "Oracle", "PostgreSQL", "SQLite", "Xml" },
                providers.Select(p => p.Name));
            Assert.Equal(Plugins.Factories.OrderBy(t => t.FullName), providers.Select(p => p.ServiceFactory.GetType()).OrderBy(t => t.FullName));
            Assert.All(providers, p => Assert.NotNull(p.ServiceFactory.Create<ISchemaProvider>()));
            Assert.All(providers, p => Assert.True(p.ServiceFactory.Create<IDataEntityService>() != null && p.ServiceFactory.Create<IConnectionScopeFactory>() != null, p.Name));
            Assert.Equal(new[] { "Microsoft Sql Server", "Oracle" }, providers.Where(p => p.ServiceFactory.Create<IServerDiscovery>() != null).Select(p => p.Name));
            Assert.Equal("Npgsql", providers.Single(p => p.Name == "PostgreSQL").Invariant);
        }

        [Fact]
        public void SqliteNamesAreDoubleQuotedAndDatabaseFilesAttachToTheChosenEngine()
        {
            var sqlite = Plugins.Provider("SQLite");
            Assert.Equal("\"Orders\"", ProviderIdiomFactory.Create(sqlite).NameFormatter.Format(Db.Entity(null, "Orders", null)));

            var file = Plugins.Provider("Microsoft Sql Server Database File");
            var connection = new Connection { Provider = file, HostName = "orders.mdf" };
            Func<SqlConnectionStringBuilder> build = () => new SqlConnectionStringBuilder(file.ServiceFactory.Create<IConnectionStringBuilder>().Build(connection));
            Assert.Equal(new object[] { @"(LocalDB)\MSSQLLocalDB", "orders.mdf", true }, new object[] { build().DataSource, build().AttachDBFilename, build().IntegratedSecurity });
            connection.Keys["ServerType"] = (int)SqlServerType.SqlExpress;
            Assert.Equal(@".\SQLEXPRESS", build().DataSource);
        }

        /// <summary>
        /// Calls a schema provider's mapping of one schema row.
        /// </summary>
        private static T Map<T>(string provider, string method, params object[] cells)
        {
            var table = new DataTable();
            for (int i = 0; i < cells.Length; i += 2)
                table.Columns.Add((string)cells[i], cells[i + 1].GetType());
            var row = table.Rows.Add(Enumerable.Range(0, cells.Length / 2).Select(i => cells[2 * i + 1]).ToArray());
            var schema = Plugins.Provider(provider).ServiceFactory.Create<ISchemaProvider>();
            return (T)schema.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(schema, new object[] { row });
        }

        [Fact]
        public void SchemaRowsOfTheOtherServersMapToTheirTypesKeysAndViews()
        {
            var view = Map<DataEntity>("Microsoft Sql Server", "CreateEntity", "TABLE_NAME", "Totals", "TABLE_TYPE", "VIEW", "TABLE_SCHEMA", "dbo");
            Assert.Equal(new object[] { "dbo", false, false }, new object[] { view.Schema, view.CanInsert, view.CanDelete });
            var date = Map<TypeInfo>("Microsoft Sql Server", "CreateTypeInfo", "DataType", typeof(DateTime), "ColumnSize", 8, "ProviderType", (int)SqlDbType.DateTime, "DataTypeName", "datetime");
            Assert.Equal("datetime", date.Name);
            Assert.Equal(new DateTime(1753, 1, 1, 12, 0, 0), Plugins.Provider("Microsoft Sql Server").ServiceFactory.Create<ISchemaProvider>().GetDefaultValue(new DataProperty { TypeInfo = date }));

            var compact = Map<TypeInfo>("Microsoft Sql Server Compact", "CreateTypeInfo", "DataType", typeof(DateTime), "ColumnSize", 8, "ProviderType", new SqlCeType(SqlDbType.DateTime));
            Assert.Equal(new object[] { "DateTime", (int)SqlDbType.DateTime }, new object[] { compact.Name, compact.ProviderType });

            var integer = Map<TypeInfo>("Oracle", "CreateTypeInfo", "DATA_PRECISION", 9m, "DATA_SCALE", 0m, "DATA_LENGTH", 22m, "DATA_TYPE", "NUMBER");
            var money = (NumericTypeInfo)Map<TypeInfo>("Oracle", "CreateTypeInfo", "DATA_PRECISION", 10m, "DATA_SCALE", 2m, "DATA_LENGTH", 22m, "DATA_TYPE", "NUMBER");
            Assert.Equal(new object[] { typeof(int), (int)OracleDbType.Int32, typeof(decimal), 10, 2 }, new object[] { integer.Type, integer.ProviderType, money.Type, money.Precision, money.Scale });
            Assert.Equal(0, Map<int>("Oracle", "ColumnOrdinal", "COLUMN_ID", 1m));
            Assert.False(Map<bool>("Oracle", "IsNullable", "NULLABLE", "N"));

            Assert.Equal("OrdersCustomers", Map<DataAssociation>("Microsoft Access", "CreateAssociation", "FK_TABLE_NAME", "Orders", "PK_TABLE_NAME", "Customers").Name);
            Assert.False(Map<bool>("Microsoft Access", "IsNullable", "IsKey", true, "IsNullable", true));
        }
    }
}
