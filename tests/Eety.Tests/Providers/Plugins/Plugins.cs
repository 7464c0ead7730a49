using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using CommonServiceLocator;
using Eety.Tests.Application;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Converters;
using Inject.Models.Runtime;
using Inject.Providers;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;

namespace Eety.Tests.Providers.Plugins
{
    /// <summary>
    /// The provider plug-ins joined as the programs join them: the factory locator composed over
    /// the exports (a TypeCatalog, since their assemblies hold WPF windows) and set as the service
    /// locator, the providers listed from it.
    /// </summary>
    internal static class Plugins
    {
        public static readonly Type[] Factories =
        {
            typeof(Inject.Providers.Dsv.DsvProviderServiceFactory), typeof(Inject.Providers.FixedLength.FixedLengthProviderServiceFactory),
            typeof(Inject.Providers.Excel.ExcelProviderServiceFactory), typeof(Inject.Providers.Xml.XmlServiceFactory),
            typeof(Inject.Providers.Mysql.MysqlServiceFactory), typeof(Inject.Providers.PostgreSQL.PostgreSQLServiceFactory),
            typeof(Inject.Providers.Sqlite.SqliteServiceFactory), typeof(Inject.Providers.SqlServer.SqlServerServiceFactory),
            typeof(Inject.Providers.SqlServer.LocalDbServiceFactory), typeof(Inject.Providers.SqlServerCe.SqlServerCeServiceFactory),
            typeof(Inject.Providers.MsAccess.MsAccessServiceFactory), typeof(Inject.Providers.Oracle.OracleServiceFactory),
            typeof(Inject.Providers.OData.ODataServiceFactory)
        };

        public static IList<Provider> Join()
        {
            var container = new UnityContainer();
            container.RegisterType<IProviderServiceFactoryLocator, ProviderServiceFactoryLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IValueConverterLocator, ValueConverterLocator>(new ContainerControlledLifetimeManager());
            container.RegisterInstance(Fake<ILoggingService>.Of(m => null));
            new CompositionContainer(new TypeCatalog(Factories)).ComposeParts(container.Resolve<IProviderServiceFactoryLocator>());
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            return ProviderCollectionFactory.Create(new Inject.Models.Runtime.Application());
        }

        public static Provider Provider(string name)
        {
            return Join().Single(p => p.Name == name);
        }

        /// <summary>
        /// Gives the model's entities and properties the identities the runtime hands out.
        /// </summary>
        public static DataEntity Identify(DataEntity entity)
        {
            entity.EntityUid = Guid.NewGuid();
            foreach (var property in entity.Properties)
                property.PropertyUid = Guid.NewGuid();
            return entity;
        }

        public static DataEntity Entity(DataSource source, string name, params (string Name, Type Type, int Size)[] columns)
        {
            var entity = new DataEntity { Name = name, Identifier = name };
            foreach (var c in columns)
                entity.Properties.Add(new DataProperty { Name = c.Name, Identifier = c.Name, Ordinal = entity.Properties.Count, IsNullable = true, TypeInfo = new TypeInfo(c.Type) { Size = c.Size } });
            source.Entities.Add(entity);
            return Identify(entity);
        }

        /// <summary>
        /// Writes the rows through the provider's entity service and reads the entity back.
        /// </summary>
        public static object[][] Write(Provider provider, DataEntity entity, params object[][] rows)
        {
            var properties = entity.Properties.ToList();
            var set = new ItemSet(entity.EntityUid, properties.Where(p => p.IsPrimaryKey).Select(p => p.PropertyUid).ToArray());
            var context = Fake<IDataContext<Guid>>.Of(m => m == "get_Item" ? set : null);
            var service = provider.ServiceFactory.Create<IDataEntityService>();
            service.CreateAdapter(context, entity).Insert(rows.Select(r =>
            {
                var item = set.Create();
                for (int i = 0; i < r.Length; i++)
                    item[properties[i].PropertyUid] = r[i];
                return item;
            }).ToArray());

            var read = new List<object[]>();
            var adapter = service.CreateAdapter(context, entity);
            adapter.DataReceived += item => { if (item != null) read.Add(properties.Select(p => item[p.PropertyUid]).ToArray()); };
            adapter.Select(null);
            return read.ToArray();
        }
    }
}
