using System;
using System.IO;
using System.Linq;
using Framework.Application.Data;
using Framework.Application.FixedLength;
using Xunit;

namespace Eety.Tests.Providers.Files
{
    public class FixedLengthTests
    {
        [Fact]
        public void RowsArePaddedToTheirWidthsAndReadBackTrimmed()
        {
            using (var model = new FileModel(".txt", ("Id", typeof(int), 4), ("Name", typeof(string), 6), ("Age", typeof(int), 3)) { SchemaOnFirsRow = true })
            {
                model.Keys[FixedLengthConnectionService.RowDelimiter] = RowDelimiter.LF;

                using (var writer = new FixedLengthWriter(model.Entity))
                    writer.WriteRow(new[] { "1", "Bob", "42" });
                using (var writer = new FixedLengthWriter(model.Entity, true))
                    writer.WriteRow(new[] { "2", null, "7" });

                Assert.Equal("Id  Name  Age\n1   Bob   42 \n2         7  \n", File.ReadAllText(model.HostName));
                using (var reader = new FixedLengthReader(model.Entity))
                    Assert.Equal(new[] { new[] { "1", "Bob", "42" }, new[] { "2", "", "7" } }, reader);
            }
        }

        [Fact]
        public void HeaderGivesEachColumnTheWidthUpToTheNextOne()
        {
            using (var model = new FileModel(".txt", ("Id", typeof(int), 4), ("Name", typeof(string), 6), ("Age", typeof(int), 3)) { SchemaOnFirsRow = true })
            {
                File.WriteAllText(model.HostName, "Id  Name  Age\n");

                Assert.Equal(new[] { Tuple.Create("Id", 4), Tuple.Create("Name", 6), Tuple.Create("Age", 3) }, new FixedLengthSchema().GetSchema(model));
                Assert.True(new FixedLengthSchema().MatchLineWidth(model));

                model.SchemaOnFirsRow = false;
                model.Keys[FixedLengthConnectionService.NumberOfColumns] = 2;
                Assert.Equal(new[] { "Column 0", "Column 1" }, new FixedLengthSchema().GetSchema(model).Select(c => c.Item1));
            }
        }
    }
}
