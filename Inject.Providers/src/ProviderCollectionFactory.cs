/*
 * Builds one Provider for each service factory known to the located factory locator. Each Provider
 * takes its id, name and invariant from the factory's metadata, is tied to the given application,
 * and the list is sorted by name.
 */
using System;
using System.Collections.Generic;
using Framework.Application.Data;
using CommonServiceLocator;
using Inject.Models.Runtime;
using System.ComponentModel.Composition;

namespace Inject.Providers
{
   public sealed class ProviderCollectionFactory
   {
      public static IList<Provider> Create(Application application)
      {
         var providers = new List<Provider>();

         IProviderServiceFactoryLocator locator = ServiceLocator.Current.GetInstance<IProviderServiceFactoryLocator>();
         // When the locator has no factories, the result is an empty list.
         if (locator.Factories != null)
         {
            foreach (Lazy<IProviderServiceFactory, IProviderMetaData> metaData in locator.Factories)
            {
               Provider provider = new Provider
               {
                  RefId = metaData.Metadata.Id,
                  Name = metaData.Metadata.Name,
                  Invariant = metaData.Metadata.Invariant,
                  Application = application
               };

               providers.Add(provider);
            }
         }

         // String.CompareTo compares using the current culture, and List.Sort is not stable, so
         // providers with equal names may come in either order.
         providers.Sort((p1, p2) => p1.Name.CompareTo(p2.Name));

         return (providers);
      }
   }
}
