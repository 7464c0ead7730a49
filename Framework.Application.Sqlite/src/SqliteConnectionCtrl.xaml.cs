/*
 * Code-behind for a XAML control; the constructor only loads its markup.
 */
namespace Framework.Application.Sqlite {
	public partial class SqliteConnectionCtrl {
		public SqliteConnectionCtrl() {
			InitializeComponent();
		}
	}
}
