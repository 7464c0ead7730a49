namespace Framework.Application.Data
{
    using System;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Collections.Generic;

    /// <summary>
    /// Creates a template for the given item.
    /// </summary>
    public interface IDelegateTemplateFactory
    {
        /// <summary>
        /// Creates a new delegate template instance based on the item instance.
        /// </summary>
        IDelegateTemplate Create(object item);
    }

    /// <summary>
    /// Provides functionality to locate delegate template factories.
    /// </summary>
    public interface IDelegateTemplateFactoryLocator
    {
        /// <summary>
        /// Factories are created lazily. The Type metadata can be used to select one without
        /// creating it.
        /// </summary>
        IEnumerable<Lazy<IDelegateTemplateFactory, IDelegateTemplateFactoryMetaData>> Factories { get; set; }
    }

    /// <summary>
    /// MEF metadata view for template factories.
    /// </summary>
    public interface IDelegateTemplateFactoryMetaData
    {
        string Id { get; }
        Type Type { get; }
        string Name { get; }
    }
}
