/*
 * Code-behind for a user control whose layout comes entirely from its XAML; the constructor only
 * loads that markup.
 */
using System.Windows;
using System.Windows.Controls;
using Framework.Application.Data;
using Inject.Models;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Interaction logic for DataPropertyDefaultValueTriggerView.xaml
    /// </summary>
    public partial class DataPropertyDefaultValueTriggerView : UserControl
    {
        public DataPropertyDefaultValueTriggerView()
        {
            InitializeComponent();
        }
    }
}
