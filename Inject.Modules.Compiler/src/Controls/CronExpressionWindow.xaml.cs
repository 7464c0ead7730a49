/*
 * Code-behind for a modal cron-schedule dialog: the supplied CronExpressionWindowModel becomes the
 * data context, and the button confirms the dialog.
 */
using Framework.Presentation;
using Framework.Scheduling;
using Inject.Models;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Controls
{
    public partial class CronExpressionWindow : Window
    {
        #region Constructors
        public CronExpressionWindow(CronExpressionWindowModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
        #endregion
        #region Methods
        private void Button_Click(Object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true.
            DialogResult = true;
        }
        #endregion
    }
}
