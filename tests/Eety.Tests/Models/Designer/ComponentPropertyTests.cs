using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Inject.Models;
using Inject.Models.Designer;
using Xunit;

namespace Eety.Tests.Models.Designer
{
    public class ComponentPropertyTests
    {
        public class Component
        {
            public ComponentPropertyDictionary Properties { get; set; }
            public ComponentPropertyDictionary Empty { get; set; }
            public string Name { get; set; }
        }

        [Fact]
        public void AddedPropertiesAreSavedAndMarkedMembersLeftToTheirOwnElements()
        {
            var count = new ComponentProperty<int>("ColumnCount");
            ((IElementProperty)count).SetValue(3);
            var marked = new ComponentProperty<string>("Identifier", new Attribute[] { new PropertyAttribute() });
            var component = new Component { Properties = new ComponentPropertyDictionary(), Empty = new ComponentPropertyDictionary(), Name = "Grid" };
            component.Properties.Add(count.Name, count);
            component.Properties.Add(marked.Name, marked);

            var serializer = new XmlSerializer(typeof(Component));
            var writer = new StringWriter();
            serializer.Serialize(writer, component);
            var loaded = (Component)serializer.Deserialize(new StringReader(writer.ToString()));

            var property = loaded.Properties.Values.Single();
            Assert.Equal("ColumnCount", property.Name);
            Assert.IsType<ComponentProperty<int>>(property);
            Assert.Equal(3, property.GetValue());
            Assert.True(property.Serializable);
            Assert.Empty(loaded.Empty);
            Assert.Equal("Grid", loaded.Name);
        }
    }
}
