/*
 * Code-behind for a WPF user control defined by its XAML.
 */
using System.Windows.Controls;

namespace Framework.Application.Oracle
{
	public partial class OracleConnectionCtrl : UserControl
	{
		public OracleConnectionCtrl()
		{
			InitializeComponent();
		}
	}
}
