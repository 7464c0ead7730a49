using Framework.Application.Data;

namespace Framework.Application.PostgreSQL
{
    public class PostgreSQLProviderIdiom : DbProviderIdiom
    {
        public override INameFormatter NameFormatter
        {
            get { return new PostgreSQLNameFormatter(); }
        }
    }
}
