/*
 * Code-behind for the transform table pane, exposed as ITransformTableView; the constructor only
 * loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

using Inject.Modules.Infrastructure.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Interaction logic for TransformTablePane.xaml
	/// </summary>
	public partial class TransformTablePane : UserControl, ITransformTableView
	{
		public TransformTablePane()
		{
			InitializeComponent();
		}
	}
}
