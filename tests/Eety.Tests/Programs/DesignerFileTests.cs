using System.Linq;
using System.Threading.Tasks;
using CommonServiceLocator;
using Eety.Tests.Runtime;
using Framework;
using Framework.Application.Infrastructure;
using Inject.Models.Runtime;
using Inject.Modules;
using Inject.Modules.Compiler.Presentation;
using Inject.Modules.Infrastructure;
using Inject.Runtime;
using Unity;
using Xunit;

namespace Eety.Tests.Programs
{
    /// <summary>
    /// The designer's file and run jobs below the shell, its menus and the tree items (WPF, which
    /// Mono can't load): the explorer module's solution node after two opens, the console model's
    /// run as the designer starts it, and the plan following the log. The application context's
    /// open (and so a failed one) asks its questions through WPF's MessageBox, which Mono can't load.
    /// </summary>
    public class DesignerFileTests
    {
        [Fact]
        public void TwoOpensInARowGiveTheSecondSolutionsTree()
        {
            using (var engine = new Engine())
            {
                WorkflowTests.People(engine);
                var first = engine.Save();
                engine.Workflow.Name = "Second";
                var second = engine.Save();
                var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                new ExplorerModule(container, null).Initialize();

                foreach (var path in new[] { first, second })
                {
                    Assert.True(container.Resolve<ISingletonContainer>().TryResolve<CurrentObjectContext>(false));
                    Engine.Open(() => FileServiceFactory.CreateByFormatType(".eety").Load(path));
                }

                // The node (a tree item, which Mono can't make) is made again over the solution now
                // current on each request, as the tree is (which the compiler module registers alike).
                var node = container.Registrations.Single(r => r.RegisteredType == typeof(ISolutionModuleViewModel));
                Assert.Equal("TransientLifetimeManager", node.LifetimeManager.GetType().Name);
                Assert.Equal("Second", SolutionLocator.Resolve().Application.Workflows.Single().Name);
            }
        }

        [Fact]
        public async Task TheDesignersRunRunsAWorkflowWhoseScheduleTheConsoleProgramSkips()
        {
            using (var engine = new Engine())
            {
                engine.Workflow.Scheduling = "0 0 0 1 1 ? 2000";
                engine.Phase<ExtractPhase>();
                engine.Phase<TransformPhase>();
                engine.Phase<LoadPhase>();
                var path = engine.Save();

                using (var console = ConsoleTests.Start(path))
                {
                    await console.Run();
                    Assert.Equal(new[] { "Run: Skipped, its schedule is not met" }, ConsoleTests.Statuses(console));
                }
                using (var designer = ConsoleTests.Start(path))
                {
                    await designer.Run(false);
                    Assert.Equal(new[] { "Run: Running", "Run: Completed" }, ConsoleTests.Statuses(designer));
                }
            }
        }

        [Fact]
        public void ThePlanSelectsTheElementOfALoggedEventAndExpandsItsParents()
        {
            using (var engine = new Engine())
            {
                WorkflowTests.People(engine);
                engine.Phase<TransformPhase>();
                engine.Phase<LoadPhase>();
                var entity = engine.Application.Mappings.Single().Sources.Single().Entities.Single();
                var plan = new WorkflowPlan(engine.Application.Workflows);
                var workflow = plan.Items.Single();
                var parents = new[] { workflow, workflow.Children[0], workflow.Children[0].Children.Single() };
                foreach (var parent in parents)
                    parent.Expanded = false;
                workflow.Selected = true;

                plan.Select(new LoggableEvent(null, entity, "read"));

                Assert.True(parents[2].Children.First(i => i.Uid == entity.Uid).Selected);
                Assert.False(workflow.Selected);
                Assert.All(parents, p => Assert.True(p.Expanded));
            }
        }
    }
}