namespace Framework.Application.Data
{
    using System;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a provider root for data management locators.
    /// </summary>
    public interface IProviderServiceFactoryLocator
    {
        /// <summary>
        /// Factories are exported through MEF and created lazily. A factory can be chosen by its
        /// metadata before it is built.
        /// </summary>
        IEnumerable<Lazy<IProviderServiceFactory, IProviderMetaData>> Factories { get; set; }
    }
}
