namespace Framework.Application.Data
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    public sealed class DelegateTemplateFactoryLocator : IDelegateTemplateFactoryLocator
    {
        /// <summary>
        /// Filled by MEF composition; null until the locator is composed.
        /// </summary>
        [ImportMany(typeof(IDelegateTemplateFactory))]
        public IEnumerable<Lazy<IDelegateTemplateFactory, IDelegateTemplateFactoryMetaData>> Factories { get; set; }
    }
}
