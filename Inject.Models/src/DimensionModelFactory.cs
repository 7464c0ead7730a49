/*
 * Both methods resolve an IDimensionModelLocator through the service locator and read its Models
 * entries. Each entry yields a model through its Value and exposes an id through Metadata. A
 * missing locator or a null Models collection gives an empty list or null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using CommonServiceLocator;

namespace Inject.Models
{
    public sealed class DimensionModelFactory
    {
        public static IList<IDimensionModel> Create()
        {
            var montages = new List<IDimensionModel>();
            var locator = ServiceLocator.Current.GetInstance<IDimensionModelLocator>();
            if (locator != null && locator.Models != null)
                foreach (var lazyImport in locator.Models)
                    montages.Add(lazyImport.Value);

            return montages;
        }

        public static IDimensionModel Create(String id)
        {
            var locator = ServiceLocator.Current.GetInstance<IDimensionModelLocator>();
            if (locator != null && locator.Models != null)
                foreach (var model in locator.Models)
                    if (model.Metadata.Id == id)
                        return model.Value;

            return null;
        }
    }
}
