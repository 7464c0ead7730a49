/*
 * Code-behind for a WPF user control; its constructor only loads the control's XAML content
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Interaction logic for DataPropertyBadIntegerFormatTriggerView.xaml
	/// </summary>
	public partial class DataPropertyBadIntegerFormatTriggerView : UserControl
	{
		#region Constructors

		public DataPropertyBadIntegerFormatTriggerView()
		{
			InitializeComponent();
		}

		#endregion
	}
}
