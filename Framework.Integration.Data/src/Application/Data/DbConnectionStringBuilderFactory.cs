using System;
using System.Data.Common;

namespace Framework.Application.Data
{
    /// <summary>
    /// Makes a connection string builder from the provider's factory; the given factory is
    /// registered under the provider's invariant when none is known yet.
    /// </summary>
    public static class DbConnectionStringBuilderFactory
    {
        public static TBuilder Create<TBuilder, TFactory>(IProvider provider, Func<TFactory> factory)
            where TBuilder : DbConnectionStringBuilder
            where TFactory : DbProviderFactory
        {
            return (TBuilder)DbProviderFactoryLocator.Instance.ResolveOrRegister(provider.Invariant, factory).CreateConnectionStringBuilder();
        }
    }
}
