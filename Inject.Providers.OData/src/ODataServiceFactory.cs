/*
 * Exports the OData provider through MEF with fixed Id, Name and Invariant metadata and registers
 * a factory for each service it offers.
 */
using Framework.Application.Data;
using Framework.Application.OData;
using Framework.Application.Rest;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Inject.Providers.OData
{
    [Export(typeof(IProviderServiceFactory)), ExportMetadata("Id", "0EABB011-0C0D-4EBB-95FC-A9534298E76D"), ExportMetadata("Name", "OData"), ExportMetadata("Invariant", "System.Data.OData")]
    public class ODataServiceFactory : ProviderServiceFactory
    {
        public override bool IsAvailable(IProvider provider)
        {
            return new ODataProviderAvailable().IsAvailable(provider);
        }
        
        /// <summary>
        /// Maps each service interface to a lambda that builds a new instance each time it is
        /// invoked; Dictionary.Add throws if the same interface is added twice.
        /// </summary>
        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            services.Add(typeof(IConnectionViewFactory), () => new ODataConnectionViewFactory());
            services.Add(typeof(IConnectionService), () => new ODataConnectionService());
            services.Add(typeof(ISchemaProvider), () => new ODataSchemaProvider());
            services.Add(typeof(IDataSourceService), () => new ODataSourceService());
            services.Add(typeof(IDataEntityService), () => new ODataEntityService());
            // Transaction and connection scope use the REST factories, which do nothing.
            services.Add(typeof(ITransactionScopeFactory), () => new RestTransactionScopeFactory());
            services.Add(typeof(IConnectionScopeFactory), () => new RestConnectionScopeFactory());
        }
    }
}
