using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommonServiceLocator;
using Eety.Tests.Application;
using Eety.Tests.Runtime;
using Framework;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Converters;
using Framework.Integration;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Infrastructure;
using Inject.Providers;
using Inject.Runtime;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Eety.Tests.Modules.Compiler
{
    /// <summary>
    /// The compiler's integration builders as the program joins them: a model and its mappings built
    /// from a database's schema, and a workflow over them that the runtime runs.
    /// </summary>
    public class CompilerTests : IDisposable
    {
        private readonly Inject.Models.Runtime.Application _Application = new Inject.Models.Runtime.Application { Model = new Model() };
        private readonly string _Source = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sqlite");
        private readonly string _Target = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sqlite");

        public CompilerTests()
        {
            var container = new UnityContainer();
            container.RegisterType<ISingletonContainer, SingletonContainer>(new ContainerControlledLifetimeManager());
            container.RegisterType<IUnitOfWork, CurrentUnitOfWork>();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance(Fake<ILoggingService>.Of(m => null));
            container.RegisterType<IValueConverterLocator, ValueConverterLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IProviderServiceFactoryLocator, ProviderServiceFactoryLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<ITriggerFactoryLocator, TriggerFactoryLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<ITransformFactoryLocator, TransformFactoryLocator>(new ContainerControlledLifetimeManager());
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            var composition = new CompositionContainer(new AggregateCatalog(new AssemblyCatalog(typeof(WorkFlowProcessFactory).Assembly),
                new TypeCatalog(typeof(Inject.Providers.Sqlite.SqliteServiceFactory))));
            composition.ComposeParts(container.Resolve<IValueConverterLocator>(), container.Resolve<ITriggerFactoryLocator>(),
                container.Resolve<ITransformFactoryLocator>(), container.Resolve<IProviderServiceFactoryLocator>());
            _Application.Providers.Add(ProviderCollectionFactory.Create(_Application).Single());
            foreach (var path in new[] { _Source, _Target })
                Engine.Sql(path, "CREATE TABLE customer (id INTEGER PRIMARY KEY, name TEXT); " +
                    "CREATE TABLE orders (id INTEGER PRIMARY KEY, customer_id INTEGER REFERENCES customer (id), total INTEGER)");
        }

        public void Dispose()
        {
            ServiceLocator.SetLocatorProvider(null);
            File.Delete(_Source);
            File.Delete(_Target);
        }

        private DataSource Schema(string path)
        {
            var connection = new Connection { Name = Path.GetFileName(path), HostName = path };
            _Application.Providers[0].Connections.Add(connection);
            var source = DataSourceCollectionProvider.GetCollection(connection).Single(s => s.Name == "main");
            DataSourceSchemaProvider.GetSchema(source);
            return source;
        }

        [Fact]
        public void AModelAndMappingsBuiltFromASchemaRunAsAWorkflow()
        {
            Engine.Sql(_Source, "INSERT INTO customer VALUES (1, 'Ann'); INSERT INTO orders VALUES (7, 1, 30)");
            var source = Schema(_Source);
            var model = _Application.Model;
            foreach (var entity in source.Entities)
                ClassifierFactory.Create(entity);
            foreach (var entity in source.Entities)
                AssociationBuilder.Build(model, entity);
            DataSourceMappingBuilder.Build(DataMappingFactory.Create(_Application, MappingType.Extract), model, source);
            DataSourceMappingBuilder.Build(DataMappingFactory.Create(_Application, MappingType.Load), model, Schema(_Target));
            var workflow = WorkflowFactory.Create(_Application);

            Assert.Equal(new[] { "customer", "orders" }, model.Classifiers.Select(c => c.Name).OrderBy(n => n));
            var association = Assert.Single(model.Associations);
            Assert.Equal(model.Classifiers.Single(c => c.Name == "customer").Uid, association.ToUid);
            Assert.Equal(new[] { 3, 3 }, _Application.Mappings.Select(m => m.Sources.Single().Entities.Single(e => e.EntityName == "orders").Properties.Count));
            using (var done = new ManualResetEventSlim())
            using (var process = WorkFlowProcessFactory.Create(workflow, true))
            {
                var status = TaskStatus.Created;
                process.RunCompleted += (s, e) => { status = e.Value; done.Set(); };
                process.Start();
                done.Wait();
                Assert.Equal(TaskStatus.RanToCompletion, status);
            }
            Assert.Equal(new[] { new object[] { 7L, 1L, 30L } }, Engine.Sql(_Target, "SELECT id, customer_id, total FROM orders"));
            Assert.Equal(new[] { new object[] { 1L } }, Engine.Sql(_Target, "SELECT id FROM customer"));
        }

        [Fact]
        public void AWholeSourceMappedAsTheDataTreeListsItMapsItsColumns()
        {
            foreach (var entity in Schema(_Source).Entities)
                ClassifierFactory.Create(entity);
            var connection = new Connection { Name = "target", HostName = _Target };
            _Application.Providers[0].Connections.Add(connection);
            // As the data source's node lists its entities; an entity's columns are read when its node opens.
            var source = DataSourceCollectionProvider.GetCollection(connection).Single(s => s.Name == "main");
            DataEntityCollectionProvider.GetCollection(source);

            var mapping = DataSourceMappingBuilder.Build(DataMappingFactory.Create(_Application, MappingType.Load), _Application.Model, source);
            Assert.Equal(new[] { "customer:2", "orders:3" }, mapping.Entities.Select(e => e.EntityName + ":" + e.Properties.Count).OrderBy(n => n));
        }

        [Fact]
        public void ANewSolutionsModelIsBuiltAndRebuiltFromASchema()
        {
            Assert.True(ServiceLocator.Current.GetInstance<ISingletonContainer>().TryResolve<CurrentObjectContext>(false));
            var solution = SolutionLocator.Resolve();
            solution.New();
            var provider = ProviderCollectionFactory.Create(solution.Application).Single();
            var connection = ConnectionFactory.Create(solution.Application, provider, new Connection { Name = "db", HostName = _Source });
            var source = DataSourceCollectionProvider.GetCollection(connection).Single(s => s.Name == "main");

            Assert.True(ModelFactory.CanCreate(source));
            ModelFactory.Create(source);
            Assert.Same(solution.Model, ModelFactory.Create(source));
            Assert.Equal(new[] { "customer:id,name", "orders:customer_id,id,total" },
                solution.Model.Classifiers.Select(c => c.Name + ":" + string.Join(",", c.Properties.Select(p => p.Name))).OrderBy(n => n));
            var association = Assert.Single(solution.Model.Associations);
            Assert.Equal(solution.Model.Classifiers.Single(c => c.Name == "customer").Uid, association.ToUid);
            // A mapping built on the model keeps it from being rebuilt.
            DataSourceMappingBuilder.Build(DataMappingFactory.Create(solution.Application, MappingType.Extract), solution.Model, source);
            Assert.False(ModelFactory.CanCreate(source));
        }

        [Fact]
        public void MappingsMatchNamesLooselyAndTakeEachElementOnce()
        {
            var source = Schema(_Source);
            var customers = source.Entities.Single(e => e.Name == "customer");
            var orders = source.Entities.Single(e => e.Name == "orders");
            var customer = ClassifierFactory.Create(customers);
            customer.Name = "CUSTOMER";
            customer.Properties[1].Name = " Name ";
            var extract = DataMappingFactory.Create(_Application, MappingType.Extract);
            var load = DataMappingFactory.Create(_Application, MappingType.Load);
            var dual = DataMappingFactory.Create(_Application, MappingType.Dual);
            DataSourceMappingBuilder.Build(extract, _Application.Model, source);
            DataSourceMappingBuilder.Build(load, _Application.Model, source);
            var entity = extract.Sources.Single().Entities.Single();

            Assert.Equal(new[] { "True False", "False True", "True True" }, new[] { extract, load, dual }.Select(m => m.ReadMode + " " + m.WriteMode));
            Assert.False(ClassifierFactory.CanCreate(_Application.Model, customers));
            Assert.Equal(new[] { "id", "name" }, entity.Properties.Select(p => p.PropertyName));
            Assert.False(DataEntityMappingBuilder.CanMap(extract, _Application.Model, customers));
            Assert.True(DataEntityMappingBuilder.CanMap(extract, _Application.Model, orders));
            Assert.False(DataEntityMappingBuilder.CanRemap(entity, orders));
            Assert.False(DataPropertyMappingBuilder.CanCreate(extract, customer, customer.Properties[1], customers.Properties[0]));
            Assert.False(DataPropertyMappingBuilder.CanCreate(load, customer, customer.Properties[1], customers.Properties[0]));
            DataPropertyMappingBuilder.Build(dual, customer, customer.Properties[1], null, customers.Properties[1]);
            Assert.Equal("name", Assert.Single(Assert.Single(Assert.Single(dual.Sources).Entities).Properties).PropertyName);
            // Two mappings read and two write, so a new workflow's phases start without one.
            var workflow = WorkflowFactory.Create(_Application);
            Assert.Empty(workflow.GetPhase<ExtractPhase>().Mappings);
            Assert.Empty(workflow.GetPhase<LoadPhase>().Mappings);
        }
    }
}
