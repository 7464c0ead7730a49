namespace Framework.Application.SqlServerCe
{
    using Framework.Application.Data;

    public class SqlServerCeProviderIdiom : DbProviderIdiom
    {
        public override INameFormatter NameFormatter
        {
            get { return new SqlServerCeNameFormatter(); }
        }
    } // SqlServerCeProviderIdiom
} // Framework.Application.SqlServerCe
