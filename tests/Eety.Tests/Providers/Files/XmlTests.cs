using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;
using Eety.Tests.Application;
using Framework.Application.Data;
using Framework.Application.Xml;
using Xunit;

namespace Eety.Tests.Providers.Files
{
    public class XmlTests
    {
        private static FileModel Model()
        {
            var model = new FileModel(".xml", ("Id", typeof(string), 0), ("Name", typeof(string), 0));
            File.WriteAllText(model.HostName, "<Data><People><Id>1</Id><Name>Ann</Name></People></Data>");
            return model;
        }

        [Fact]
        public void RowsWrittenToTheEntityTableAreReadBack()
        {
            using (var model = Model())
            {
                var writer = new XmlWriterService();
                var table = writer.GetTable(model.Entity);
                table.Rows.Add("2", "O'Brien");
                writer.WriteData(model.Entity, table);

                var rows = new XmlReaderService().GetTable(model.Entity).Rows.Cast<DataRow>();
                Assert.Equal(new[] { new object[] { "1", "Ann" }, new object[] { "2", "O'Brien" } }, rows.Select(r => r.ItemArray));

                // A file that doesn't exist yet is written with the entity's table.
                File.Delete(model.HostName);
                table = writer.GetTable(model.Entity);
                table.Rows.Add("3", "Bob");
                writer.WriteData(model.Entity, table);
                rows = new XmlReaderService().GetTable(model.Entity).Rows.Cast<DataRow>();
                Assert.Equal(new[] { new object[] { "3", "Bob" } }, rows.Select(r => r.ItemArray));
            }
        }

        [Fact]
        public void ItemsOfAnEntityWithAStringKeyAreUpdatedByTheirKey()
        {
            using (var model = Model())
            {
                var key = Fake<IDataKey>.Of(m => new[] { model.Entity.GetProperties()[0].PropertyUid });
                var entity = Fake<IDataEntity>.Of(m => m switch
                {
                    "get_Name" or "get_Identifier" => "People",
                    "get_EntityUid" => model.Entity.EntityUid,
                    "GetProperties" => model.Entity.GetProperties(),
                    "GetDataSource" => model.Source,
                    "GetKey" => key,
                    _ => m.StartsWith("get_Can") ? true : null
                });

                new XmlEntityService().CreateAdapter(model.Context, entity).Update(new[] { model.Item("1", "Bob") });

                Assert.Equal(new[] { new object[] { "1", "Bob" } }, model.Select(new XmlEntityService().CreateAdapter(model.Context, entity)));
            }
        }

        [Fact]
        public void DocumentTypesAreReadOnlyWhenTheConnectionAllowsThem()
        {
            using (var model = Model())
            {
                File.WriteAllText(model.HostName, "<!DOCTYPE Data []><Data><People><Id>1</Id></People></Data>");

                Assert.Throws<XmlException>(() => new XmlReaderService().GetData(model));
                model.Keys[XmlConnectionService.DtdProcessing] = true;
                Assert.Equal("People", new XmlReaderService().GetData(model).Tables.Cast<DataTable>().Single().TableName);
            }
        }

        [Fact]
        public void ItemPredicatesBecomeTableFilters()
        {
            Expression<Func<IItem, bool>> where = i => i["Name"] == null || (string)i["Name"] == "O'Brien" && !((string)i["Id"] != "2");
            var filter = new IItemExpressionToFilterTranslator().Translate(where);

            var table = new DataTable();
            table.Columns.Add("Id");
            table.Columns.Add("Name");
            table.Rows.Add("1", null);
            table.Rows.Add("2", "O'Brien");
            table.Rows.Add("3", "O'Brien");

            Assert.Equal("((Name IS NULL) OR ((Name = 'O''Brien') AND  NOT (Id <> '2')))", filter);
            Assert.Equal(new[] { "1", "2" }, table.Select(filter).Select(r => (string)r["Id"]));
        }
    }
}
