/*
 * Dialog window for an Oracle connection that binds the given connection through a new view model
 * and closes with a positive result when Button_Click fires.
 */
using System.Windows;
using System.Windows.Controls;
using M = Inject.Models.Runtime;

namespace Inject.Providers.Oracle
{
  /// <summary>
  /// Interaction logic for OracleConnectionWindow.xaml
  /// </summary>
  public partial class OracleConnectionWindow : Window
  {
    #region ctor
    public OracleConnectionWindow(M::Connection connection)
    {
      InitializeComponent();
      this.DataContext = new OracleConnectionViewModel(connection);
    }
    #endregion

    #region control event handlers
    private void Button_Click(object sender, RoutedEventArgs e)
    {
      // In WPF, setting DialogResult on a window opened with ShowDialog closes it and makes
      // ShowDialog return true.
      this.DialogResult = true;
    }
    #endregion
  }
}
