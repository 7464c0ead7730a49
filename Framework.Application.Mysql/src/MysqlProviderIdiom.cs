using Framework.Application.Data;

namespace Framework.Application.Mysql
{
    public class MysqlProviderIdiom : DbProviderIdiom
    {
        public override INameFormatter NameFormatter
        {
            get { return new MysqlNameFormatter(); }
        }
    }
}
