/*
 * Registers the XML provider with MEF under its metadata and maps each provider service interface
 * to a factory. Connection, view, schema and entity services are XML-specific, while transaction
 * and connection scopes reuse the REST implementations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Framework.Application.Xml;
using Framework.Application.Rest;

namespace Inject.Providers.Xml
{
    [Export(typeof(IProviderServiceFactory))]
    [ExportMetadata("Id", "027B49DB-C475-4B1C-BEE9-DA867FBE82BF")]
    [ExportMetadata("Name", "Xml")]
    [ExportMetadata("Invariant", "System.Data.Xml")]
    public class XmlServiceFactory : ProviderServiceFactory
    {
        public override bool IsAvailable(IProvider provider)
        {
            // Availability is decided by XmlProviderAvailable for the given provider.
            return new XmlProviderAvailable()
                .IsAvailable(provider);
        }

        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            // Each lambda builds a new instance every time it runs.
            services.Add(typeof(IConnectionViewFactory), () => new XmlConnectionViewFactory());
            services.Add(typeof(IConnectionService), () => new XmlConnectionService());
            services.Add(typeof(ISchemaProvider), () => new XmlSchemaProvider());
            services.Add(typeof(IDataSourceService), () => new XmlSourceService());
            services.Add(typeof(IDataEntityService), () => new XmlEntityService());
            services.Add(typeof(ITransactionScopeFactory), () => new RestTransactionScopeFactory());
            services.Add(typeof(IConnectionScopeFactory), () => new RestConnectionScopeFactory());
        }
    }
}
