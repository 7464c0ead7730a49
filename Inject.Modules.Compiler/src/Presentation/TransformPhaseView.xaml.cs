/*
 * Code-behind for the transform phase view; the constructor only loads the view's XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

using Inject.Modules.Infrastructure.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Interaction logic for TransformPhaseView.xaml
	/// </summary>
	public partial class TransformPhaseView : UserControl, ITransformPhaseView
	{
		public TransformPhaseView()
		{
			InitializeComponent();
		}
	}
}
