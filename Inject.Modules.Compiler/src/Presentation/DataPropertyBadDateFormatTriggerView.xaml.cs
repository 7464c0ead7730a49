/*
 * Code-behind for a WPF user control; its constructor only loads the XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Interaction logic for DataPropertyBadDateFormatTriggerView.xaml
	/// </summary>
	public partial class DataPropertyBadDateFormatTriggerView : UserControl
	{
		#region Constructors

		public DataPropertyBadDateFormatTriggerView()
		{
			InitializeComponent();
		}

		#endregion
	}
}
