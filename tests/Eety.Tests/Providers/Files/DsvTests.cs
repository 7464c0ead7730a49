using System;
using System.Collections.Generic;
using System.IO;
using Eety.Tests.Application;
using Framework.Application.Data;
using Framework.Application.Dsv;
using Xunit;

namespace Eety.Tests.Providers.Files
{
    public class DsvTests
    {
        private static FileModel Model(ColumnDelimiter delimiter, bool quotes)
        {
            var model = new FileModel(".csv", ("Id", typeof(int), 0), ("Name", typeof(string), 0), ("Note", typeof(string), 0)) { SchemaOnFirsRow = true };
            model.Keys[DsvConnectionService.ColumnDelimiter] = delimiter;
            model.Keys[DsvConnectionService.FieldQuotes] = quotes;
            return model;
        }

        [Fact]
        public void RowsAreReadFromADelimitedFileAfterItsHeader()
        {
            using (var model = Model(ColumnDelimiter.Comma, true))
            {
                File.WriteAllText(model.HostName, "Id,Name,Note\r\n1,\"Smith, J\",x\n2,,  \"say \"\"hi\"\"\"\r\n");

                var rows = model.Select(new DsvEntityService().CreateAdapter(model.Context, model.Entity));

                Assert.Equal(new[] { new object[] { 1, "Smith, J", "x" }, new object[] { 2, null, "say \"hi\"" } }, rows);
                Assert.Equal(new[] { "Id", "Name", "Note" }, new DsvSchema().GetSchema(model));
                Assert.True(new DsvConnectionService().IsAvailable(model));
            }
        }

        [Fact]
        public void RowsAreWrittenWithTheHeaderQuotedStringsAndTheRowDelimiter()
        {
            using (var model = Model(ColumnDelimiter.Semicolon, true))
            {
                var adapter = new DsvEntityService().CreateAdapter(model.Context, model.Entity);

                adapter.Insert(new[] { model.Item(1, "a;\"b\"", null) });
                adapter.Update(new[] { model.Item(2, "c", "d") });

                Assert.Equal("Id;\"Name\";\"Note\"\r\n1;\"a;\"\"b\"\"\";\"\"\r\n2;\"c\";\"d\"\r\n", File.ReadAllText(model.HostName));
                Assert.Equal(new[] { new object[] { 1, "a;\"b\"", null }, new object[] { 2, "c", "d" } }, model.Select(new DsvEntityService().CreateAdapter(model.Context, model.Entity)));
            }
        }

        [Fact]
        public void AppendedColumnsExtendTheHeaderAndKeepTheRows()
        {
            using (var model = Model(ColumnDelimiter.Semicolon, true))
            {
                File.WriteAllText(model.HostName, "Id;Name\r\n1;a\r\n");
                var note = model.Entity.GetProperties()[2];

                new DsvFactory().AppendColumns(Fake<IDataEntity>.Of(m => m switch
                {
                    "GetDataSource" => model.Source,
                    "GetProperties" => new List<IDataProperty> { note },
                    _ => null
                }));

                Assert.Equal("Id;Name;Note\r\n1;a\r\n", File.ReadAllText(model.HostName));
            }
        }

        [Fact]
        public void SplittingKeepsUnquotedSpacesAndRejectsTextAfterAClosingQuote()
        {
            using (var model = Model(ColumnDelimiter.Tab, false))
            {
                model.SchemaOnFirsRow = false;
                File.WriteAllText(model.HostName, "x\t  y \t\"q\"  \n\"a\"b\n");

                using (var reader = new DsvReader(model.Entity))
                {
                    var rows = reader.GetEnumerator();
                    Assert.True(rows.MoveNext());
                    Assert.Equal(new[] { "x", "  y ", "q  " }, rows.Current);
                    Assert.Throws<Exception>(() => rows.MoveNext());
                }
            }
        }
    }
}
