using System.Data.Common;
using System.Security;
using System.Windows;
using System.Windows.Resources;

using Framework.Application.Data;
using Framework.Windows;

namespace Framework.Application.Mysql
{
    /// <summary>
    /// Lógica de interacción para MysqlConnectionCtrl.xaml
    /// </summary>
    public partial class MysqlConnectionCtrl 
    {
        /// <summary>
        /// Initializes a new instance of <see cref="MysqlConnectionCtrl"/>.
        /// </summary>
        public MysqlConnectionCtrl()
        {
            // Builds the form, whose Name, Host, User and Password fields are declared in the
            // XAML.
            InitializeComponent();
        }
    }
}
