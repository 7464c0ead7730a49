using System.Windows;
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Interaction logic for TableDataView.xaml
	/// </summary>
	public partial class TableDataView : UserControl
	{
		/// <summary>
		/// Only loads the XAML; the data context (an ITableDataViewModel) supplies the rows.
		/// </summary>
		public TableDataView()
		{
			InitializeComponent();
		}
	}
}
