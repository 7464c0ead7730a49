/*
 * One wizard page entry: header, tooltip, view name, content and page view model, with settable
 * enabled, current and completed flags.
 */
namespace Framework.Presentation
{
    public interface IWizardPageItem
    {
        string Header { get; }
        string ToolTip { get; }

        string ViewName { get; }
        object Content { get; }

        IWizardPageViewModel Context    { get; }

        bool Enabled   { get; set; }
        bool IsCurrent { get; set; }
        bool Completed { get; set; }
    }
}
