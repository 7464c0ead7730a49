using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using CommonServiceLocator;
using Framework.Converters;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Eety.Tests.Framework
{
    public class ConverterTests : IDisposable
    {
        public ConverterTests()
        {
            // As the programs do: the locator is a container singleton composed over the plug-ins.
            var container = new UnityContainer();
            container.RegisterType<IValueConverterLocator, ValueConverterLocator>(new ContainerControlledLifetimeManager());
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            new CompositionContainer(new AssemblyCatalog(typeof(ValueConverterLocator).Assembly))
                .ComposeParts(container.Resolve<IValueConverterLocator>());
        }

        public void Dispose()
        {
            // Later tests of other classes must not find this container.
            ServiceLocator.SetLocatorProvider(null);
        }

        [Fact]
        public void ConverterUsesTheExportedConverterBothWays()
        {
            var converter = new Converter(typeof(Guid), typeof(byte[]));
            var guid = Guid.NewGuid();

            var bytes = (byte[])converter.Convert(guid);

            Assert.Equal(guid.ToByteArray(), bytes);
            Assert.Equal(guid, converter.ConvertBack(bytes, typeof(Guid)));
        }

        [Fact]
        public void PairsWithoutAnExportedConverterConvertThroughTheCulture()
        {
            var converter = ValueConverterFactory.Create<string, decimal>();

            Assert.Equal(1.5m, converter.Convert("1,5", null, CultureInfo.GetCultureInfo("de-DE")));
            Assert.False(converter.TryConvert("x", null, CultureInfo.InvariantCulture, out _));
            Assert.Equal(1, ValueConverterFactory.Create<bool, int>().Convert(true, null, null));
        }

        [Fact]
        public void ValuesChangeTypeIntoEnumsAndFailWhenTheyDontConvert()
        {
            Assert.Equal(DayOfWeek.Monday, TypeChangeHelper.ChangeType<DayOfWeek>("Monday"));
            Assert.Equal(DayOfWeek.Monday, TypeChangeHelper.ChangeType(1, typeof(DayOfWeek?)));
            Assert.Throws<FormatException>(() => TypeChangeHelper.ChangeType<int>("x"));
        }
    }
}
