namespace Framework.Application.Data
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    public sealed class DelegateResourceLocator : IDelegateResourceLocator
    {
        /// <summary>
        /// Filled by MEF composition; null until the locator is composed.
        /// </summary>
        [ImportMany(typeof(IDelegateResource))]
        public IEnumerable<Lazy<IDelegateResource, IDelegateResourceMetaData>> Resources { get; set; }
    }
}
