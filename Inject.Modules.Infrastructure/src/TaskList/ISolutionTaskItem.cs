/*
 * Describes a node in the task tree, with a label, image, check and enable state, a settable
 * parent, and children.
 */
using System.Xml.Serialization;
namespace Inject.Modules.Infrastructure.TaskList
{
    public interface ISolutionTaskItem
    {
        string Label { get; }
        string Image { get; }

        bool IsChecked { get; }
        bool IsEnabled { get; }

        /// <summary>
        /// The parent is settable so that a child collection can assign it when an item is
        /// inserted.
        /// </summary>
        ISolutionTaskItem Parent { get; set; }

        SolutionTaskItemCollection Children { get; }
    }
}
