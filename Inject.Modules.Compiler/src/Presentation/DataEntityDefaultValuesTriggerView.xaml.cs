/*
 * Code-behind for a WPF user control; the constructor only loads the XAML-defined content via
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Interaction logic for DataEntityDefaultValuesTriggerView.xaml
	/// </summary>
	public partial class DataEntityDefaultValuesTriggerView : UserControl
	{
		#region Constructors

		public DataEntityDefaultValuesTriggerView()
		{
			InitializeComponent();
		}

		#endregion
	}
}
