using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommonServiceLocator;
using Eety.Tests.Application;
using Framework;
using Framework.Application.Data;
using Framework.Application.Dsv;
using Framework.Application.Infrastructure;
using Framework.Application.Sqlite;
using Framework.Application.Xml;
using Framework.Converters;
using Framework.Integration.Data;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;

namespace Eety.Tests.Runtime
{
    /// <summary>
    /// The file and SQLite providers as their plug-in halves join the framework halves' services.
    /// </summary>
    [Export(typeof(IProviderServiceFactory))]
    [ExportMetadata("Id", "Dsv")]
    [ExportMetadata("Name", "Dsv")]
    [ExportMetadata("Invariant", "System.Data.Dsv")]
    public sealed class DsvServices : ProviderServiceFactory
    {
        /// <summary>
        /// What the connection dialog does when it is shown.
        /// </summary>
        public static Func<bool> Show;

        public override bool IsAvailable(IProvider provider) { return true; }

        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            services.Add(typeof(IConnectionViewFactory), () => Fake<IConnectionViewFactory>.Of(m => Fake<IConnectionView>.Of(v => v == "Show" ? (object)Show() : null)));
            services.Add(typeof(IDataSourceService), () => new DsvSourceService());
            services.Add(typeof(IDataEntityService), () => new DsvEntityService());
        }
    }

    [Export(typeof(IProviderServiceFactory))]
    [ExportMetadata("Id", "Xml")]
    [ExportMetadata("Name", "Xml")]
    [ExportMetadata("Invariant", "System.Data.Xml")]
    public sealed class XmlServices : ProviderServiceFactory
    {
        public override bool IsAvailable(IProvider provider) { return true; }

        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            services.Add(typeof(IDataSourceService), () => new XmlSourceService());
            services.Add(typeof(IDataEntityService), () => new XmlEntityService());
        }
    }

    [Export(typeof(IProviderServiceFactory))]
    [ExportMetadata("Id", "Sqlite")]
    [ExportMetadata("Name", "Sqlite")]
    [ExportMetadata("Invariant", "System.Data.SQLite")]
    public sealed class SqliteServices : ProviderServiceFactory
    {
        public override bool IsAvailable(IProvider provider) { return true; }

        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            services.Add(typeof(IDataSourceService), () => new SqliteSourceService());
            services.Add(typeof(IDataEntityService), () => new SqliteEntityService());
            services.Add(typeof(ITransactionScopeFactory), () => new DbTransactionScopeFactory());
            services.Add(typeof(IConnectionScopeFactory), () => new DbConnectionWithTransactionScopeFactory());
        }
    }

    /// <summary>
    /// The program's composition, as the console bootstrapper joins it, and a solution's model:
    /// classifiers whose first property is the key, mapped to files or SQLite tables, and one
    /// workflow.
    /// </summary>
    internal sealed class Engine : IDisposable
    {
        public readonly Model Model = new Model();
        public readonly Inject.Models.Runtime.Application Application = new Inject.Models.Runtime.Application();
        public readonly Workflow Workflow = new Workflow { Name = "Run" };
        private readonly List<string> _Files = new List<string>();

        /// <summary>
        /// Called as the run logs its progress, e.g. as an adapter starts to read.
        /// </summary>
        public Action OnTrace;

        public IWorkFlowProcess Process { get; private set; }

        public Engine()
        {
            var container = new UnityContainer();
            container.RegisterType<IValueConverterLocator, ValueConverterLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IProviderServiceFactoryLocator, ProviderServiceFactoryLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<ITriggerFactoryLocator, TriggerFactoryLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<ITransformFactoryLocator, TransformFactoryLocator>(new ContainerControlledLifetimeManager());
            container.RegisterInstance(Fake<ILoggingService>.Of(m =>
            {
                if (m == "Trace" && OnTrace != null)
                    OnTrace();
                return null;
            }));
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            var composition = new CompositionContainer(new AggregateCatalog(new AssemblyCatalog(typeof(WorkFlowProcessFactory).Assembly),
                new TypeCatalog(typeof(DsvServices), typeof(XmlServices), typeof(SqliteServices))));
            composition.ComposeParts(container.Resolve<IValueConverterLocator>());
            composition.ComposeParts(container.Resolve<ITriggerFactoryLocator>());
            composition.ComposeParts(container.Resolve<ITransformFactoryLocator>());
            composition.ComposeParts(container.Resolve<IProviderServiceFactoryLocator>());
            Application.Model = Model;
            Application.Workflows.Add(Workflow);
        }

        public void Dispose()
        {
            ServiceLocator.SetLocatorProvider(null);
            _Files.ForEach(System.IO.File.Delete);
        }

        public string Path(string extension)
        {
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + extension);
            _Files.Add(path);
            return path;
        }

        public Classifier Class(string name, params (string Name, DataType Type)[] properties)
        {
            var classifier = new Classifier { Name = name };
            foreach (var p in properties)
                classifier.Properties.Add(new Inject.Models.Modeler.Property { Name = p.Name, DataType = p.Type, IsKey = classifier.Properties.Count == 0 });
            Model.Classifiers.Add(classifier);
            return classifier;
        }

        public FileConnection File(string provider, string path)
        {
            var connection = new FileConnection { Name = provider, HostName = path, SchemaOnFirsRow = true };
            Provider(provider).Connections.Add(connection);
            return connection;
        }

        public Connection Sqlite(string path)
        {
            var connection = new Connection { Name = "db", HostName = path };
            Provider("Sqlite").Connections.Add(connection);
            return connection;
        }

        private Provider Provider(string id)
        {
            var provider = Application.Providers.SingleOrDefault(p => p.RefId == id);
            if (provider == null)
                Application.Providers.Add(provider = new Provider { RefId = id, Invariant = id == "Sqlite" ? "System.Data.SQLite" : id });
            return provider;
        }

        /// <summary>
        /// Maps the classifier to a table of the connection; columns hold the model types unless
        /// given.
        /// </summary>
        public DataEntityMapping Map(Connection connection, Classifier classifier, string table, params Type[] types)
        {
            var mapping = new DataMapping { Name = table };
            Application.Mappings.Add(mapping);
            var source = new DataSourceMapping { Name = table, ConnectionUid = connection.Uid, SourceName = table, ModelUid = Model.Uid };
            mapping.Sources.Add(source);
            var entity = new DataEntityMapping { EntityUid = classifier.Uid, EntityName = table, CanSelect = true, CanInsert = true, CanUpdate = true, CanDelete = true };
            source.Entities.Add(entity);
            foreach (var p in classifier.Properties)
            {
                var i = entity.Properties.Count;
                entity.Properties.Add(new DataPropertyMapping { PropertyUid = p.Uid, PropertyName = p.Name, Ordinal = i, IsPrimaryKey = i == 0, IsNullable = i > 0,
                    TypeInfo = new TypeInfo(i < types.Length ? types[i] : DataTypeConverter.Convert(p)) { Size = 10 } });
            }
            return entity;
        }

        public T Phase<T>(params DataEntityMapping[] entities) where T : Phase, new()
        {
            var phase = new T();
            Workflow.Phases.Add(phase);
            var activity = phase as DataActivity;
            foreach (var entity in entities)
                activity.Mappings.Add(new PhaseMapping(entity.Source.Mapping, ContextAggregation.None, ContextConflict.Keep));
            return phase;
        }

        public static MappingElementTrigger<DataProperty, DataPropertyMapping> Trigger(DataEntityMapping entity, int property, ITriggerFactory<DataProperty, DataPropertyMapping> factory, params (string Key, object Value)[] arguments)
        {
            var trigger = new DataPropertyMappingTrigger(factory);
            foreach (var a in arguments)
                trigger.Arguments[a.Key] = a.Value;
            entity.Properties[property].Triggers.Add(trigger);
            return trigger;
        }

        public static ModelElementOperation<TTarget> Transform<TTarget>(TransformPhase phase, TTarget target, ITransformFactory<TTarget> factory, params (string Key, object Value)[] arguments)
            where TTarget : ModelElement<TTarget>
        {
            var operation = new ModelElementOperation<TTarget>(factory);
            foreach (var a in arguments)
                operation.Arguments[a.Key] = a.Value;
            phase.Operations.Add(new TransformPhaseOperation<TTarget>(target, operation));
            return operation;
        }

        public TaskStatus Run(bool completeTransaction = true)
        {
            using (var done = new ManualResetEventSlim())
            using (Process = WorkFlowProcessFactory.Create(Workflow, completeTransaction))
            {
                var status = TaskStatus.Created;
                Process.RunCompleted += (s, e) =>
                {
                    status = e.Value;
                    done.Set();
                };
                Process.Start();
                done.Wait();
                return status;
            }
        }

        /// <summary>
        /// A data context with a set for each classifier, as the workflow's phases share it.
        /// </summary>
        public static DataContext Context(params Classifier[] classifiers)
        {
            var context = new DataContext();
            foreach (var classifier in classifiers)
                context[classifier.Uid] = new ItemSet(classifier.Uid, classifier.GetKeys());
            return context;
        }

        public static void Insert(IDataContext<Guid> context, Classifier classifier, params object[][] rows)
        {
            foreach (var row in rows)
                context[classifier.Uid].Insert(Item(context, classifier, row));
        }

        public static IItem Item(IDataContext<Guid> context, Classifier classifier, params object[] values)
        {
            var item = context[classifier.Uid].Create();
            for (var i = 0; i < values.Length; i++)
                item[classifier.Properties[i].Uid] = values[i];
            return item;
        }

        public static object[][] Rows(IDataContext<Guid> context, Classifier classifier)
        {
            return context[classifier.Uid].Select(i => true).Select(i => classifier.Properties.Select(p => i[p.Uid]).ToArray())
                .OrderBy(r => r[0]).ToArray();
        }

        /// <summary>
        /// Runs a statement on a SQLite file; a query gives its rows as numbers.
        /// </summary>
        public static long[][] Sql(string path, string query)
        {
            using (var connection = DbProviderFactories.GetFactory("System.Data.SQLite").CreateConnection())
            {
                connection.ConnectionString = "Data Source=" + path;
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = query;
                    if (!query.StartsWith("SELECT"))
                    {
                        command.ExecuteNonQuery();
                        return null;
                    }
                    using (var reader = command.ExecuteReader())
                    {
                        var rows = new List<long[]>();
                        while (reader.Read())
                            rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToInt64(reader.GetValue(i))).ToArray());
                        return rows.ToArray();
                    }
                }
            }
        }
    }
}
