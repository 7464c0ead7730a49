namespace Framework.Application.Data
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    public sealed class ProviderServiceFactoryLocator : IProviderServiceFactoryLocator
    {
        /// <summary>
        /// Filled by MEF composition; null until the locator is composed.
        /// </summary>
        [ImportMany(typeof(IProviderServiceFactory))]
        public IEnumerable<Lazy<IProviderServiceFactory, IProviderMetaData>> Factories { get; set; }
    }
}
