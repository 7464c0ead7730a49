using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommonServiceLocator;
using Eety.Tests.Application;
using Framework;
using Framework.Application.Data;
using Eety.Tests.Providers.Plugins;
using Framework.Application.Infrastructure;
using Framework.Converters;
using Framework.Integration;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure;
using Inject.Providers;
using Inject.Providers.Dsv;
using Inject.Runtime;
using Ionic.Zip;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Eety.Tests.Runtime
{
    /// <summary>
    /// The delimited file plug-in with its connection dialog answered by the test, over the
    /// connection the dialog is shown for.
    /// </summary>
    [Export(typeof(IProviderServiceFactory))]
    [ExportMetadata("Id", "Dialog")]
    [ExportMetadata("Name", "Dialog")]
    [ExportMetadata("Invariant", "System.Data.Dsv")]
    public sealed class DialogDsv : DsvProviderServiceFactory
    {
        public static Func<IConnection, bool> Show;

        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            base.Build(services);
            services[typeof(IConnectionViewFactory)] = () => Fake<IConnectionViewFactory>.Of((m, a) => Fake<IConnectionView>.Of(v => v == "Show" ? (object)Show((IConnection)a[0]) : null));
        }
    }

    /// <summary>
    /// The program's composition, as the console bootstrapper joins it (the plug-ins through a
    /// TypeCatalog, since their assemblies hold WPF windows), and a solution's model: classifiers
    /// whose first property is the key, mapped to files or database tables, and one workflow.
    /// </summary>
    internal sealed class Engine : IDisposable
    {
        public const string Dsv = "Delimited Text File";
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
            container.RegisterType<ISingletonContainer, SingletonContainer>(new ContainerControlledLifetimeManager());
            container.RegisterType<IValueConverterLocator, ValueConverterLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IProviderServiceFactoryLocator, ProviderServiceFactoryLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IUnitOfWork, CurrentUnitOfWork>();
            container.RegisterType<ITriggerFactoryLocator, TriggerFactoryLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<ITransformFactoryLocator, TransformFactoryLocator>(new ContainerControlledLifetimeManager());
            container.RegisterInstance(Fake<ILoggingService>.Of(m =>
            {
                if (m == "Trace" && OnTrace != null)
                    OnTrace();
                return null;
            }));
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            var composition = new CompositionContainer(new AggregateCatalog(new AssemblyCatalog(typeof(ValueConverterLocator).Assembly),
                new AssemblyCatalog(typeof(WorkFlowProcessFactory).Assembly), new TypeCatalog(Plugins.Factories.Concat(new[] { typeof(DialogDsv) }))));
            composition.ComposeParts(container.Resolve<IValueConverterLocator>());
            composition.ComposeParts(container.Resolve<ITriggerFactoryLocator>());
            composition.ComposeParts(container.Resolve<ITransformFactoryLocator>());
            composition.ComposeParts(container.Resolve<IProviderServiceFactoryLocator>());
            container.Resolve<ISingletonContainer>().TryResolve<CurrentObjectContext>(false);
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

        /// <summary>
        /// A connection of the named plug-in's provider, added as the designer adds it.
        /// </summary>
        public T Connect<T>(string provider, T connection) where T : Connection
        {
            return (T)ConnectionFactory.Create(Application, ProviderCollectionFactory.Create(Application).Single(p => p.Name == provider), connection);
        }

        public FileConnection File(string provider, string path)
        {
            return Connect(provider, new FileConnection { Name = provider, HostName = path, SchemaOnFirsRow = true });
        }

        /// <summary>
        /// A server connection from the settings of <see cref="Databases.Db.Settings"/>; the
        /// connection's name is the database.
        /// </summary>
        public Connection Server(string provider, DbConnectionStringBuilder settings, string host, string user)
        {
            return Connect(provider, new Connection { Name = (string)settings["Database"], HostName = (string)settings[host], UserName = (string)settings[user], Password = (string)settings["Password"] });
        }

        public Connection Sqlite(string path)
        {
            return Connect("SQLite", new Connection { Name = "main", HostName = path });
        }

        /// <summary>
        /// Maps the classifier to a table of the connection; columns hold the model types unless
        /// given.
        /// </summary>
        public DataEntityMapping Map(Connection connection, Classifier classifier, string table, params Type[] types)
        {
            var mapping = new DataMapping { Name = table };
            Application.Mappings.Add(mapping);
            var name = connection is FileConnection ? table : connection.Name;
            var source = new DataSourceMapping { Name = table, ConnectionUid = connection.Uid, SourceName = name, ModelUid = Model.Uid };
            mapping.Sources.Add(source);
            var entity = new DataEntityMapping { EntityUid = classifier.Uid, EntityName = table, CanSelect = true, CanInsert = true, CanUpdate = true, CanDelete = true };
            source.Entities.Add(entity);
            foreach (var p in classifier.Properties)
            {
                var i = entity.Properties.Count;
                var type = TypeInfo.Create(i < types.Length ? types[i] : DataTypeConverter.Convert(p));
                type.Size = 10;
                entity.Properties.Add(new DataPropertyMapping { PropertyUid = p.Uid, PropertyName = p.Name, Ordinal = i, IsPrimaryKey = i == 0, IsNullable = i > 0, TypeInfo = type });
            }
            return entity;
        }

        public T Phase<T>(params DataEntityMapping[] entities) where T : Phase, new()
        {
            return Phase<T>(Workflow, entities);
        }

        public static T Phase<T>(Workflow workflow, params DataEntityMapping[] entities) where T : Phase, new()
        {
            var phase = new T();
            workflow.Phases.Add(phase);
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

        public TaskStatus Run(bool completeTransaction = true, Workflow workflow = null)
        {
            using (var done = new ManualResetEventSlim())
            using (Process = WorkFlowProcessFactory.Create(workflow ?? Workflow, completeTransaction))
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
        /// Saves the application and model as a solution file's entries. Mono's XmlSerializer can't
        /// reflect a theme (its templates have WPF-typed members), so Solution.Save doesn't run
        /// here: the file holds an empty theme.
        /// </summary>
        public string Save()
        {
            var path = Path(".eety");
            using (var zip = new ZipFile())
            {
                var entries = new ZipFileEntrySerializer(zip);
                entries.SaveZipEntry("solution.application", Application);
                entries.SaveZipEntry("solution.manifest", new Manifest { Name = "Run" });
                entries.SaveZipEntry("solution.model", Model);
                zip.AddEntry("solution.theme", "<Theme />");
                zip.Save(path);
            }
            return path;
        }

        /// <summary>
        /// Opens the file as the programs do; under Mono the empty theme's load fails once the
        /// entries before it are read (the file service then answers false).
        /// </summary>
        public static void Open(Func<bool> load)
        {
            var error = Record.Exception(() => load());
            if (error != null)
                Assert.Contains("'Inject.Models.Designer.Theme'", error.Message);
        }

        /// <summary>
        /// Saves the solution, opens the file as the console program does and runs the opened
        /// solution's workflow.
        /// </summary>
        public TaskStatus RunSaved()
        {
            var path = Save();
            Open(() => new SolutionFileService().Load(path));
            var solution = SolutionLocator.Resolve();
            Assert.NotSame(Application, solution.Application);
            Assert.Same(solution.Model, solution.Application.Model);
            return Run(true, solution.Application.Workflows.Single());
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
        /// Runs statements on a database; a query gives its rows.
        /// </summary>
        public static object[][] Query(string invariant, string connectionString, params string[] statements)
        {
            using (var connection = DbProviderFactories.GetFactory(invariant).CreateConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                var rows = new List<object[]>();
                foreach (var statement in statements)
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = statement;
                        using (var reader = command.ExecuteReader())
                            while (reader.Read())
                                rows.Add(Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue).ToArray());
                    }
                return rows.ToArray();
            }
        }

        public static object[][] Sql(string path, params string[] statements)
        {
            return Query("System.Data.SQLite", "Data Source=" + path, statements);
        }
    }
}
