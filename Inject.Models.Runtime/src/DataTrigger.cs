/*
 * Looks up trigger factories registered through MEF. TriggerFactoryFactory obtains the
 * ITriggerFactoryLocator from the common service locator and filters its lazily created factories
 * by metadata, keeping only those that implement the requested generic factory interface.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using CommonServiceLocator;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    public sealed class TriggerFactoryFactory
    {
        public static IEnumerable<ITriggerFactory<TTarget, TMapping>> Create<TTarget, TMapping>(TriggerType type)
            where TTarget : class, IDataElement
            where TMapping : IMappingElement
        {
            // If the locator's Factories was never filled, an empty array is returned instead of a
            // query.
            var locator = ServiceLocator.Current.GetInstance<ITriggerFactoryLocator>();

            if (locator.Factories != null)
            {
                // The query is deferred: filtering and creating factory instances through
                // Lazy.Value happen when the caller enumerates, with results ordered by Priority
                // and then Name.
                return locator.Factories.Where(f => f.Metadata.Type == type)
                                        .Select(f => f.Value)
                                        .OfType<ITriggerFactory<TTarget, TMapping>>()
                                        .OrderBy(f => f.Priority)
                                        .ThenBy(f => f.Name);
            }
            
            return new ITriggerFactory<TTarget, TMapping>[0];
        }

        public static ITriggerFactory<TTarget, TMapping> Create<TTarget, TMapping>(string uid)
            where TTarget : class, IDataElement
            where TMapping : IMappingElement
        {
            var locator = ServiceLocator.Current.GetInstance<ITriggerFactoryLocator>();

            if (locator.Factories != null)
            {
                // OfType runs before SingleOrDefault, so only factories of the requested generic
                // type count. Two of them with the same Id make SingleOrDefault throw, and none
                // gives null.
                return locator.Factories.Where(f => f.Metadata.Id == uid)
                                        .Select(f => f.Value)
                                        .OfType<ITriggerFactory<TTarget, TMapping>>()
                                        .SingleOrDefault();
            }

            return null;
        }
    }

    /// <summary>
    /// Provides access to the trigger application factories.
    /// </summary>
    public sealed class TriggerFactoryLocator : ITriggerFactoryLocator
    {
        /// <summary>
        /// MEF fills this with every exported ITriggerFactory, and each one's metadata can be read
        /// before the factory itself is created.
        /// </summary>
        [ImportMany(typeof(ITriggerFactory))]
        public IEnumerable<Lazy<ITriggerFactory, ITriggerFactoryMetaData>> Factories { get; set; }
    }
}
