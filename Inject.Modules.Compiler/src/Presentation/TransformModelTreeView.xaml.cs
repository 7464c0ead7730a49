/*
 * Code-behind for the transform model tree view; the constructor only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Interaction logic for TransformModelTreeView.xaml
	/// </summary>
	public partial class TransformModelTreeView : UserControl, ITransformModelTreeView
	{
		public TransformModelTreeView()
		{
			InitializeComponent();
		}
	}
}
