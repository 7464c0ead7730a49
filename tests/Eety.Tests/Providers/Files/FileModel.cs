using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonServiceLocator;
using Eety.Tests.Application;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Converters;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;

namespace Eety.Tests.Providers.Files
{
    /// <summary>
    /// A file connection holding one table, as the runtime model hands it to the file providers.
    /// </summary>
    public sealed class FileModel : IFileConnection, IDisposable
    {
        public readonly Dictionary<string, object> Keys = new Dictionary<string, object>();
        public readonly IDataSource Source;
        public readonly IDataEntity Entity;
        public readonly ItemSet Set;

        public FileModel(string extension, params (string Name, Type Type, int Width)[] columns)
        {
            var container = new UnityContainer();
            container.RegisterType<IValueConverterLocator, ValueConverterLocator>(new ContainerControlledLifetimeManager());
            container.RegisterInstance(Fake<ILoggingService>.Of(m => null));
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));

            HostName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            var uid = Guid.NewGuid();
            var properties = columns.Select((c, i) =>
            {
                var id = Guid.NewGuid();
                return Fake<IDataProperty>.Of(m => m switch
                {
                    "get_Name" or "get_Identifier" => c.Name,
                    "get_Ordinal" => i,
                    "get_PropertyUid" => id,
                    "get_PropertyType" => c.Type,
                    "get_IsNullable" => true,
                    "GetWidth" => c.Width,
                    "GetDataSource" => Source,
                    _ => null
                });
            }).ToList();
            Entity = Fake<IDataEntity>.Of(m => m switch
            {
                "get_Name" or "get_Identifier" => "People",
                "get_EntityUid" => uid,
                "GetProperties" => properties,
                "GetDataSource" => Source,
                _ => m.StartsWith("get_Can") ? true : null
            });
            Source = Fake<IDataSource>.Of(m => m switch
            {
                "get_Name" => "people",
                "GetConnection" => this,
                "GetEntities" => new List<IDataEntity> { Entity },
                _ => null
            });
            Set = new ItemSet(uid, new Guid[0]);
        }

        public IDataContext<Guid> Context
        {
            get { return Fake<IDataContext<Guid>>.Of(m => m == "get_Item" ? Set : null); }
        }

        public IItem Item(params object[] values)
        {
            var item = Set.Create();
            var properties = Entity.GetProperties();
            for (int i = 0; i < values.Length; i++)
                item[properties[i].PropertyUid] = values[i];
            return item;
        }

        public object[][] Select(IDataAdapter adapter)
        {
            var rows = new List<object[]>();
            var properties = Entity.GetProperties();
            adapter.DataReceived += item =>
            {
                if (item != null)
                    rows.Add(properties.Select(p => item[p.PropertyUid]).ToArray());
            };
            adapter.Select(null);
            return rows.ToArray();
        }

        public void Dispose()
        {
            File.Delete(HostName);
        }

        public IProvider GetProvider() { return null; }
        public string Name { get; set; }
        public string HostName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public IdentityPolicy IdentityPolicy { get { return default(IdentityPolicy); } }
        public string Language { get; set; }
        public bool IntegratedSecurity { get; set; }
        public int ConnectTimeOut { get; set; }
        public int CommandTimeOut { get; set; }
        public int SessionTimeOut { get; set; }
        public string SchemaPath { get; set; }
        public bool SchemaOnFirsRow { get; set; }
        public int HeaderSizeInRows { get; set; }
        public int FooterSizeInRows { get; set; }
        public IDataSource GetSource() { return Source; }

        public TValue GetKey<TValue>(string key)
        {
            return Keys.TryGetValue(key, out var value) ? (TValue)value : default(TValue);
        }
    }
}
