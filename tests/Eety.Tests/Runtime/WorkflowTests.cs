using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Inject.Models;
using Inject.Models.Runtime;
using Xunit;

namespace Eety.Tests.Runtime
{
    public class WorkflowTests
    {
        private static void XmlTable(string path, params (string Name, Type Type)[] columns)
        {
            var table = new DataTable("People");
            foreach (var c in columns)
                table.Columns.Add(c.Name, c.Type);
            var data = new DataSet("Data");
            data.Tables.Add(table);
            data.WriteXml(path, XmlWriteMode.WriteSchema);
        }

        [Fact]
        public void RowsOfADelimitedFileAreLoadedIntoAnXmlFile()
        {
            using (var engine = new Engine())
            {
                var people = engine.Class("Person", ("Id", DataType.Integer), ("Name", DataType.String), ("Born", DataType.DateTime));
                var csv = engine.Path(".csv");
                var xml = engine.Path(".xml");
                File.WriteAllText(csv, "Id,Name,Born\r\n1,Ann,2001-02-03\r\n2,Bob,1999-12-31\r\n");
                XmlTable(xml, ("Id", typeof(int)), ("Name", typeof(string)), ("Born", typeof(DateTime)));
                engine.Phase<ExtractPhase>(engine.Map(engine.File("Dsv", csv), people, "people"));
                engine.Phase<LoadPhase>(engine.Map(engine.File("Xml", xml), people, "People"));

                Assert.Equal(TaskStatus.RanToCompletion, engine.Run());

                var rows = XDocument.Load(xml).Root.Elements("People").Select(e => new[] { (string)e.Element("Id"), (string)e.Element("Name"), ((DateTime)e.Element("Born")).ToString("yyyy-MM-dd") });
                Assert.Equal(new[] { new[] { "1", "Ann", "2001-02-03" }, new[] { "2", "Bob", "1999-12-31" } }, rows.OrderBy(r => r[0]));
            }
        }
    }
}
