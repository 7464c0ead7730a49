/*
 * Serves as a property-grid editor for a workflow's cron schedule. ResolveEditor keeps the grid's
 * property item and hands back this control; a button click then opens a modal cron window over
 * the item's WorkflowDescriptor and copies the edited Scheduling back.
 */
using System.Windows;
using System.Windows.Controls;

using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
using Xceed.Wpf.Toolkit.PropertyGrid;

using Inject.Modules.Compiler.Integration;

namespace Inject.Modules.Compiler.Controls
{
    /// <summary>
    /// Interaction logic for CronExpressionEditor.xaml
    /// </summary>
    public partial class CronExpressionEditor : UserControl, ITypeEditor
    {
        public CronExpressionEditor()
        {
            this.InitializeComponent();
        }

        PropertyItem Item { get; set; }

        public FrameworkElement ResolveEditor(PropertyItem propertyItem)
        {
            Item = propertyItem;
            return this;
        }

        void Button_Click(object sender, RoutedEventArgs e)
        {
            var workflow = Item.Instance as WorkflowDescriptor;
            if (workflow != null)
            {
                var window = new CronExpressionWindowModel(workflow.Scheduling);
                var view = new CronExpressionWindow(window);
                var dialogResult = view.ShowDialog();
                // ShowDialog yields a nullable bool; only true commits, so closing or cancelling
                // leaves Scheduling as it was.
                if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
                {
                    workflow.Scheduling = window.Scheduling;
                }
            }
        }
    }
}
