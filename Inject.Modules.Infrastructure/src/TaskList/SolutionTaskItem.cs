using Inject.Runtime;

namespace Inject.Modules.Infrastructure.TaskList
{
    /// <summary>
    /// Task item of a solution, with its label, icon, state and child items.
    /// </summary>
    public abstract class SolutionTaskItem : ISolutionTaskItem
    {
        private readonly Solution _Solution;
        private readonly string _Label;
        private readonly string _Image;
        private readonly SolutionTaskItemCollection _Children;

        protected Solution Solution { get { return _Solution; } }

        public string Label { get { return _Label; } }
        public string Image { get { return _Image; } }

        public bool IsChecked { get; protected set; }
        public bool IsEnabled { get; protected set; }

        public ISolutionTaskItem Parent { get; set; }

        public SolutionTaskItemCollection Children { get { return _Children; } }

        protected SolutionTaskItem(Solution solution, string label, string icon)
        {
            _Solution = solution;
            _Label = label;
            _Image = icon;
            _Children = new SolutionTaskItemCollection(this);
        }
    }
}
