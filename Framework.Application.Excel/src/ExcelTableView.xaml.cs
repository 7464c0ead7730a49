/*
 * Code-behind for a WPF user control that only loads its XAML content.
 */
using System.Windows.Controls;

namespace Framework.Application.Excel
{
  public partial class ExcelTableView : UserControl
  {
    public ExcelTableView()
    {
      InitializeComponent();
    }
  }
}
