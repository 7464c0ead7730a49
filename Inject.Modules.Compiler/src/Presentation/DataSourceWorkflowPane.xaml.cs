/*
 * Code-behind for a data-source workflow user control; it loads its XAML and maps
 * IView.DataContext onto the control's own DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Interaction logic for DataSourceWorkflowPane.xaml
    /// </summary>
    public partial class DataSourceWorkflowPane : UserControl, IDataSourceWorkflowView
    {
        public DataSourceWorkflowPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Explicit implementation, so the view interface and WPF binding share one context.
        /// </summary>
        object Framework.Presentation.IView.DataContext
        {
            get
            {
                return this.DataContext;
            }
            set
            {
                this.DataContext = value;
            }
        }
    }
}
