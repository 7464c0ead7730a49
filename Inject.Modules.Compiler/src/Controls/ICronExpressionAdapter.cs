namespace Inject.Modules.Compiler.Controls
{
    /// <summary>
    /// Holds the cron expression that the schedule pages read and write.
    /// </summary>
    public interface ICronExpressionAdapter
    {
        string Scheduling { get; set; }
    }
}
