using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using CommonServiceLocator;
using Eety.Tests.Providers.Plugins;
using Eety.Tests.Runtime;
using Framework;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Converters;
using Framework.Integration;
using Framework.Messaging;
using Framework.Reflection.Caching;
using Framework.Validation;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure;
using Inject.Modules.Infrastructure.Loggers;
using Inject.Modules.Runtime.Presentation;
using Inject.Runtime;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Eety.Tests.Programs
{
    /// <summary>
    /// The console program below its window: the container as its bootstrapper's
    /// ConfigureContainer fills it (all but the window, which Mono can't load; the plug-ins through
    /// a TypeCatalog, as in <see cref="Engine"/>), the file given on the command line opened as
    /// OpenFileFromCommandLine opens it, and the runtime module's console model running it.
    /// </summary>
    public class ConsoleTests
    {
        internal static ApplicationConsoleModel Start(string path)
        {
            var container = new UnityContainer();
            container.RegisterType<IClassCache, ApplicationClassCache>(new ContainerControlledLifetimeManager());
            container.RegisterType<IValidationFactory, ValidationFactory>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISingletonContainer, SingletonContainer>(new ContainerControlledLifetimeManager());
            container.RegisterType<IValueConverterLocator, ValueConverterLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IProviderServiceFactoryLocator, ProviderServiceFactoryLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IUnitOfWork, CurrentUnitOfWork>();
            container.RegisterType<IApplicationConsoleModel, ApplicationConsoleModel>();
            container.RegisterType<ITriggerFactoryLocator, TriggerFactoryLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<ITransformFactoryLocator, TransformFactoryLocator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IMediator, Mediator>(new ContainerControlledLifetimeManager());
            container.RegisterType<ILoggingService, Log4NetService>(new ContainerControlledLifetimeManager());
            var composition = new CompositionContainer(new AggregateCatalog(new AssemblyCatalog(typeof(ValueConverterLocator).Assembly),
                new AssemblyCatalog(typeof(WorkFlowProcessFactory).Assembly), new TypeCatalog(Plugins.Factories)));
            composition.ComposeParts(container.Resolve<IValueConverterLocator>());
            composition.ComposeParts(container.Resolve<ITriggerFactoryLocator>());
            composition.ComposeParts(container.Resolve<ITransformFactoryLocator>());
            composition.ComposeParts(container.Resolve<IProviderServiceFactoryLocator>());
            container.Resolve<IMediator>();
            container.Resolve<ILoggingService>();
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));

            Assert.True(container.Resolve<ISingletonContainer>().TryResolve<CurrentObjectContext>(false));
            Engine.Open(() => new SolutionFileService().Load(path));
            return (ApplicationConsoleModel)container.Resolve<IApplicationConsoleModel>();
        }

        internal static string[] Statuses(ApplicationConsoleModel console)
        {
            return console.Events.Where(e => e.Loggable.Sender == console).Select(e => e.Message).ToArray();
        }

        [Fact]
        public async Task TheConsoleRunsTheScheduledWorkflowsOfTheSolutionFileItOpens()
        {
            using (var engine = new Engine())
            {
                var people = WorkflowTests.People(engine);
                var xml = engine.Path(".xml");
                WorkflowTests.XmlTable(xml, ("id", typeof(int)), ("name", typeof(string)), ("born", typeof(System.DateTime)));
                engine.Phase<TransformPhase>();
                engine.Phase<LoadPhase>(engine.Map(engine.File("Xml", xml), people, "People"));
                engine.Application.Workflows.Insert(0, new Workflow { Name = "Past", Scheduling = "0 0 0 1 1 ? 2000" });
                engine.Application.Workflows.Add(new Workflow { Name = "Minutely", Scheduling = "0 * * * * ?" });
                // Designer workflows hold the three phases, which the console's plan lists.
                foreach (var workflow in new[] { engine.Application.Workflows.First(), engine.Application.Workflows.Last() })
                {
                    Engine.Phase<ExtractPhase>(workflow);
                    Engine.Phase<TransformPhase>(workflow);
                    Engine.Phase<LoadPhase>(workflow);
                }

                using (var console = Start(engine.Save()))
                {
                    await console.Run();

                    // The console's plan lists the workflows it runs, each in its three phases.
                    Assert.Equal(3, Assert.Single(console.Plan.Items, i => i.Uid == engine.Workflow.Uid).Children.Count);
                    Assert.Equal(new[] { "Past: Skipped, its schedule is not met", "Run: Running", "Run: Completed", "Minutely: Running", "Minutely: Completed" }, Statuses(console));
                    Assert.Equal(WorkflowTests.Written.Length, XDocument.Load(xml).Root.Elements("People").Count());
                }
            }
        }

        [Fact]
        public void AFileThatIsNotASolutionIsNotOpened()
        {
            using (var engine = new Engine())
            {
                var path = engine.Path(".eety");
                System.IO.File.WriteAllText(path, "not a solution");

                Assert.False(new SolutionFileService().Load(path));
            }
        }

        [Fact]
        public async Task AWorkflowThatFailsEndsTheRun()
        {
            using (var engine = new Engine())
            {
                var people = WorkflowTests.People(engine);
                var db = engine.Path(".sqlite");
                Engine.Sql(db, "CREATE TABLE other (id INTEGER)");
                var fail = new Workflow { Name = "Fail" };
                Engine.Phase<ExtractPhase>(fail, engine.Application.Mappings.Single().Sources.Single().Entities.Single());
                Engine.Phase<TransformPhase>(fail);
                Engine.Phase<LoadPhase>(fail, engine.Map(engine.Sqlite(db), people, "people"));
                engine.Phase<TransformPhase>();
                engine.Phase<LoadPhase>();
                engine.Application.Workflows.Insert(0, fail);

                using (var console = Start(engine.Save()))
                {
                    await console.Run();

                    Assert.Equal(new[] { "Fail: Running", "Fail: Faulted" }, Statuses(console));
                }
            }
        }
    }
}
