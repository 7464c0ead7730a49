using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Framework.Application.Data;
using Framework.Application.Dsv;
using Framework.Application.FixedLength;
using Inject.Models.Runtime;
using Inject.Providers;
using Xunit;

namespace Eety.Tests.Providers.Plugins
{
    /// <summary>
    /// Each file provider through its plug-in: the file's source listed by the schema provider, the
    /// file defined by the source service and rows written and read by the entity service.
    /// </summary>
    public class FilePluginTests : IDisposable
    {
        private readonly List<string> _Files = new List<string>();

        public void Dispose()
        {
            _Files.ForEach(File.Delete);
        }

        private FileConnection Connection(string provider, string extension)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            _Files.Add(path);
            return new FileConnection { Provider = Plugins.Provider(provider), Name = "people", HostName = path, SchemaOnFirsRow = true };
        }

        /// <summary>
        /// The wizard keeps the file's one table in the source; the schema provider lists that source.
        /// </summary>
        private static DataEntity Table(FileConnection connection, params (string, Type, int)[] columns)
        {
            var source = Assert.Single(DataSourceCollectionProvider.GetCollection(connection));
            Assert.Same(connection.Source, source);
            var entity = Plugins.Entity(source, "People", columns);
            Assert.Same(entity, Assert.Single(DataEntityCollectionProvider.GetCollection(source)));
            connection.Provider.ServiceFactory.Create<IDataSourceService>().CreateDataDefinition(source).Create();
            return entity;
        }

        [Fact]
        public void DelimitedFile()
        {
            var connection = Connection("Delimited Text File", ".csv");
            connection.Keys[DsvConnectionService.ColumnDelimiter] = ColumnDelimiter.Semicolon;
            var entity = Table(connection, ("Id", typeof(int), 0), ("Name", typeof(string), 0));

            Assert.Equal(new[] { new object[] { 1, "Ann" }, new object[] { 2, "Bob" } }, Plugins.Write(connection.Provider, entity, new object[] { 1, "Ann" }, new object[] { 2, "Bob" }));
            Assert.Equal("people", connection.Source.Name);
            Assert.StartsWith("Id;Name", File.ReadAllText(connection.HostName));
            Assert.True(connection.Provider.ServiceFactory.Create<IConnectionService>().IsAvailable(connection));
        }

        [Fact]
        public void DelimitedFileWritesANullNumberEmptyAndReadsItBackAsNull()
        {
            var connection = Connection("Delimited Text File", ".csv");
            var entity = Table(connection, ("Id", typeof(int), 0), ("Age", typeof(int), 0));

            Assert.Equal(new[] { new object[] { 1, null } }, Plugins.Write(connection.Provider, entity, new object[] { 1, null }));
            Assert.EndsWith("\n1,\r\n", File.ReadAllText(connection.HostName));
        }

        [Fact]
        public void FixedLengthFile()
        {
            var connection = Connection("Fixed-format Text File", ".txt");
            connection.Keys[FixedLengthConnectionService.RowDelimiter] = RowDelimiter.LF;
            File.WriteAllText(connection.HostName, "Id  Name  \n");
            var entity = Table(connection, ("Id", typeof(int), 4), ("Name", typeof(string), 6));

            Assert.Equal(new[] { new object[] { 1, "Ann" } }, Plugins.Write(connection.Provider, entity, new object[] { 1, "Ann" }));
            Assert.Equal("Id  Name  \n1   Ann   \n", File.ReadAllText(connection.HostName));
            Assert.Equal(connection.HostName, connection.Source.Name);
        }

        [Fact]
        public void ExcelFile()
        {
            var connection = Connection("Excel File", ".xlsx");
            connection.HeaderSizeInRows = 1;
            var entity = Table(connection, ("Id", typeof(int), 0), ("Name", typeof(string), 0));

            Assert.Equal(new[] { new object[] { 1, "Ann" } }, Plugins.Write(connection.Provider, entity, new object[] { 1, "Ann" }));
            Assert.True(connection.Provider.ServiceFactory.Create<IConnectionService>().IsAvailable(connection));
        }

        /// <summary>
        /// Inserting makes a missing workbook; number, boolean and date cells are read back as they
        /// were written, whatever the connection's culture.
        /// </summary>
        [Fact]
        public void ExcelFileMadeByAnInsertKeepsTheCellTypes()
        {
            var connection = Connection("Excel File", ".xlsx");
            connection.Language = "de-DE";
            var source = Assert.Single(DataSourceCollectionProvider.GetCollection(connection));
            var entity = Plugins.Entity(source, "People", ("Id", typeof(int), 0), ("Price", typeof(decimal), 0), ("Paid", typeof(bool), 0), ("Day", typeof(DateTime), 0));
            var row = new object[] { 1, 1250.75m, true, new DateTime(2001, 2, 3) };

            Assert.Equal(new[] { row }, Plugins.Write(connection.Provider, entity, row));
        }

        /// <summary>
        /// The XML schema provider reads the tables and columns from the file itself.
        /// </summary>
        [Fact]
        public void XmlFile()
        {
            var connection = Connection("Xml", ".xml");
            File.WriteAllText(connection.HostName, "<Data><People><Id>1</Id><Name>Ann</Name></People></Data>");

            var source = Assert.Single(DataSourceCollectionProvider.GetCollection(connection));
            DataSourceSchemaProvider.GetSchema(source);
            var entity = Plugins.Identify(Assert.Single(source.Entities));
            Assert.Equal(new[] { "Data", "People" }, new[] { source.Name, entity.Name });
            Assert.Equal(new[] { "Id", "Name" }, entity.Properties.Select(p => p.Identifier));

            Assert.Equal(new[] { new object[] { "1", "Ann" }, new object[] { "2", "Bob" } }, Plugins.Write(connection.Provider, entity, new object[] { "2", "Bob" }));
        }

        /// <summary>
        /// The file is written with its inline schema, so typed columns are read back typed.
        /// </summary>
        [Fact]
        public void XmlFileKeepsItsColumnTypes()
        {
            var connection = Connection("Xml", ".xml");
            var data = new DataSet("Data");
            var table = data.Tables.Add("People");
            table.Columns.Add("Id", typeof(int));
            table.Rows.Add(1);
            data.WriteXml(connection.HostName, XmlWriteMode.WriteSchema);
            var entity = Plugins.Entity(Assert.Single(DataSourceCollectionProvider.GetCollection(connection)), "People", ("Id", typeof(int), 0));

            Assert.Equal(new[] { new object[] { 1 }, new object[] { 2 } }, Plugins.Write(connection.Provider, entity, new object[] { 2 }));
        }
    }
}
