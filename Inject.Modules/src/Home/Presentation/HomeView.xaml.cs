using System.Windows.Controls;

namespace Inject.Modules.Home.Presentation
{
    /// <summary>
    /// The home page, over an IHomeViewModel, which holds nothing to show.
    /// </summary>
    public partial class HomeView : UserControl
    {
        public HomeView()
        {
            InitializeComponent();
        }
    }
}
