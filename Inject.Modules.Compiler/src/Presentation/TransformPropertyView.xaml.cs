/*
 * Code-behind for the transform property view; the constructor only loads the view's XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

using Inject.Modules.Infrastructure.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Interaction logic for TransformPropertyView.xaml
	/// </summary>
	public partial class TransformPropertyView : UserControl, ITransformPropertyView
	{
		public TransformPropertyView()
		{
			InitializeComponent();
		}
	}
}
