/*
 * Code-behind for a user control whose layout comes entirely from its XAML; the constructor only
 * loads it.
 */
using System.Windows;
using System.Windows.Controls;
using Framework.Application.Data;
using Inject.Models;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Interaction logic for DataPropertyConverterTriggerView.xaml
    /// </summary>
    public partial class DataPropertyConverterTriggerView : UserControl
    {
        public DataPropertyConverterTriggerView()
        {
            InitializeComponent();
        }
    }
}
