using System.Windows;
using System.Windows.Controls;
using Framework.Presentation;
using Inject.Modules.Infrastructure.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// The solution tree with its toolbar; a node being renamed shows an editor for its name.
    /// </summary>
    public partial class SolutionTreeView : UserControl, IView
    {
        public SolutionTreeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Leaving the editor ends the rename, so the node can be renamed again.
        /// </summary>
        private void OnEditorLostFocus(object sender, RoutedEventArgs e)
        {
            var item = ((FrameworkElement)sender).DataContext;
            if (item is ISolutionTreeViewItemModel)
                ((ISolutionTreeViewItemModel)item).EditionMode = false;
            else if (item is IElementViewModel)
                ((IElementViewModel)item).EditionMode = false;
        }
    }
}
