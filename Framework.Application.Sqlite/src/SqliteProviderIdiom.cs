using Framework.Application.Data;

namespace Framework.Application.Sqlite
{
    public class SqliteProviderIdiom : DbProviderIdiom
    {
        public override INameFormatter NameFormatter
        {
            get { return new SqliteNameFormatter(); }
        }
    }
}
