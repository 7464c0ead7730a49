using System.Windows;
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Interaction logic for PlanView.xaml
    /// </summary>
    public partial class PlanView : UserControl
    {
        /// <summary>
        /// Only loads the XAML; this class adds no logic or view interface.
        /// </summary>
        public PlanView()
        {
            InitializeComponent();
        }
    }
}
