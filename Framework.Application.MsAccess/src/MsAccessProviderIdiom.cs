using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    public class MsAccessProviderIdiom : DbProviderIdiom
    {
        public override INameFormatter NameFormatter
        {
            get { return new MsAccessNameFormatter(); }
        }
    }
}
