using System.IO;
using Framework.Serialization;
using Xunit;

namespace Eety.Tests.Framework
{
    public class SerializerTests
    {
        public class Item
        {
            public string Name { get; set; }
            public int Count { get; set; }
        }

        [Fact]
        public void XmlSerializerRoundTripsThroughAFile()
        {
            var path = Path.GetTempFileName();
            Serializer<XmlSerializer<Item>, Item>.Serialize(path, new Item { Name = "a<b", Count = 3 });

            var item = Serializer<XmlSerializer<Item>, Item>.Deserialize(path);

            Assert.Equal("a<b", item.Name);
            Assert.Equal(3, item.Count);
            File.Delete(path);
        }

        [Fact]
        public void JsonSerializerSkipsNullsAndIgnoresUnknownMembers()
        {
            var path = Path.GetTempFileName();
            new JsonSerializer<Item>().Serialize(path, new Item { Count = 5 });
            Assert.DoesNotContain("Name", File.ReadAllText(path));

            File.WriteAllText(path, "{\"Count\":7,\"Extra\":1}");
            Assert.Equal(7, new JsonSerializer<Item>().Deserialize(path).Count);
            File.Delete(path);
        }
    }
}
