/*
 * Code-behind for a WPF user control; the constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Framework.Application.Excel
{
  public partial class ExcelConnectionCtrl : UserControl
  {
    public ExcelConnectionCtrl()
    {
      InitializeComponent();
    }
  }
}
