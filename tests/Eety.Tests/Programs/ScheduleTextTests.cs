using System;
using System.Linq;
using System.Threading.Tasks;
using Eety.Tests.Runtime;
using Inject.Models.Runtime;
using Xunit;

namespace Eety.Tests.Programs
{
    /// <summary>
    /// The console program's run over a workflow whose schedule text is no cron expression.
    /// </summary>
    public class ScheduleTextTests
    {
        [Fact]
        public async Task AWorkflowWhoseScheduleCantBeReadIsLoggedAsFaultedAndTheNextOnesRun()
        {
            using (var engine = new Engine())
            {
                engine.Application.Workflows.Insert(0, new Workflow { Name = "Unread", Scheduling = "0 61 25 * * ?" });
                // Designer workflows hold an extract and a load phase, which the console's plan lists.
                foreach (var workflow in engine.Application.Workflows)
                {
                    Engine.Phase<ExtractPhase>(workflow);
                    Engine.Phase<LoadPhase>(workflow);
                }

                using (var console = ConsoleTests.Start(engine.Save()))
                {
                    await console.Run();

                    Assert.Equal(new[] { "Unread: Faulted", "Run: Running", "Run: Completed" }, ConsoleTests.Statuses(console));
                    Assert.IsType<FormatException>(console.Events.First(e => e.Loggable.Sender == console).Exception);
                }
            }
        }
    }
}
