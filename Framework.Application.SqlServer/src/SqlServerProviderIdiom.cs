using Framework.Application.Data;

namespace Framework.Application.SqlServer
{
    public class SqlServerProviderIdiom : DbProviderIdiom
    {
        public override INameFormatter NameFormatter
        {
            get { return new SqlServerNameFormatter(); }
        }
    }
}
