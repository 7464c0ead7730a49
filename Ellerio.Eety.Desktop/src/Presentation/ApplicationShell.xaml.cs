/*
 * Main desktop window. It takes an IApplicationShellModel as its data context, passes the window's
 * closing to the model's ClosingCommand, and exposes ShowView so the window can show itself.
 */
using System.Windows;
using System.Windows.Controls;
using Framework.Presentation;
using MahApps.Metro.Controls;
using Inject.Modules.Infrastructure;
using System.ComponentModel;

namespace Ellerio.Eety.Desktop.Presentation
{
    /// <summary>
    /// Interaction logic for ApplicationShell.xaml
    /// </summary>
    public partial class ApplicationShell : MetroWindow, IApplicationShell
    {
        #region Çonstructors

        /// <summary>
        /// Chains to the parameterless constructor first, so the XAML content is built before the
        /// model is assigned as DataContext.
        /// </summary>
        public ApplicationShell(IApplicationShellModel model)
            : this()
        {
            this.DataContext = model;
        }

        public ApplicationShell()
        {
            this.InitializeComponent();
        }

        #endregion


        #region BaseClass Members

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The parameterless constructor leaves DataContext unset, so the soft cast gives null
            // and no command runs; the close is not cancelled here either way.
            IApplicationShellModel model = base.DataContext as IApplicationShellModel;

            if (model != null)
                model.ClosingCommand.Execute(null);
        }

        #endregion

        #region IShellView Members

        public void ShowView()
        {
            this.Show();
        }
        #endregion
    }
}
