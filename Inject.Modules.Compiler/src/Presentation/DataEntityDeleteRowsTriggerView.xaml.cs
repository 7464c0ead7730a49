/*
 * Code-behind for a WPF user control whose constructor only loads its XAML content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Interaction logic for DataEntityDeleteRowsTriggerView.xaml
	/// </summary>
	public partial class DataEntityDeleteRowsTriggerView : UserControl
	{
		#region Constructors

		public DataEntityDeleteRowsTriggerView()
		{
			InitializeComponent();
		}

		#endregion
	}
}
