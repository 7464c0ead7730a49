using System.Data;
using System.Linq;
using Framework.Application.Excel;
using Xunit;

namespace Eety.Tests.Providers.Files
{
    public class ExcelTests
    {
        [Fact]
        public void RowsWrittenToAWorkbookAreReadBackBelowItsHeaderAndSchemaRows()
        {
            using (var model = new FileModel(".xlsx", ("Id", typeof(int), 0), ("Name", typeof(string), 0), ("Age", typeof(int), 0)) { SchemaOnFirsRow = true, HeaderSizeInRows = 1 })
            {
                new ExcelSourceService().CreateDataDefinition(model.Source).Create();
                var adapter = new ExcelEntityService().CreateAdapter(model.Context, model.Entity);

                adapter.Insert(new[] { model.Item(1, "Ann", 30), model.Item(2, null, 40) });

                Assert.Equal(new[] { new object[] { 1, "Ann", 30 }, new object[] { 2, null, 40 } }, model.Select(new ExcelEntityService().CreateAdapter(model.Context, model.Entity)));
                var table = new OpenXmlSchema().GetSchema(model).Tables["People"];
                Assert.Equal(new[] { "Id", "Name", "Age" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(typeof(decimal), table.Columns["Id"].DataType);
            }
        }
    }
}
