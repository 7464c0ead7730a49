using System.Windows;
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Interaction logic for TransformTableView.xaml
	/// </summary>
	public partial class TransformTableView : UserControl, ITransformTableView
	{
		/// <summary>
		/// Only loads the XAML; the data context supplies all behaviour.
		/// </summary>
		public TransformTableView()
		{
			InitializeComponent();
		}
	}
}
