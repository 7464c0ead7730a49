using System;
using System.Windows;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Dialog listing the mappings to import; OK confirms the checked ones.
    /// </summary>
    public partial class DataMappingImportView : Window
    {
        public DataMappingImportView(DataMappingImportListModel model)
        {
            InitializeComponent();
            DataContext = model;
        }

        private void OkButton_Click(Object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
