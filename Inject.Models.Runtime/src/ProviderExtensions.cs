using System;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    public static class ProviderExtensions
    {
        /// <summary>
        /// Provider services are available.
        /// </summary>
        public static bool IsAvailable(this IProvider provider)
        {
            // A null provider, or one with no service factory, counts as unavailable.
            if (provider != null)
            {
                // Builds a new factory on every call instead of using the provider's cached lazy
                // one.
                IProviderServiceFactory factory = ProviderServiceFactoryFactory.Create(provider);
                if (factory != null)
                    return factory.IsAvailable(provider);
            }
            return false;
        }

        /// <summary>
        /// Finds an element with a particular identity.
        /// </summary>
        /// <param name="model">The model to search.</param>
        /// <param name="uid">The identity of the element to find.</param>
        /// <returns>The element with the given identity.</returns>
        public static IDataElement Find(this Provider model, Guid uid)
        {
            // Walks connections, sources, entities and properties in depth-first order and returns
            // the first uid match, or null.
            foreach (IDataElement data in new ProviderEnumeration(model))
            {
                IElement element = (IElement)data;
                if (element.Uid == uid)
                    return data;
            }
            return null;
        }

        /// <summary>
        /// Finds an element with a particular identity and type.
        /// </summary>
        /// <typeparam name="T">The required type of the element.</typeparam>
        /// <param name="model">The model to search.</param>
        /// <param name="uid">The identity of the element to find.</param>
        /// <returns>The element with the given identity and type.</returns>
        public static T Find<T>(this Provider model, Guid uid) where T : class, IDataElement
        {
            // Null both when nothing matches and when the match is of another type.
            return Find(model, uid) as T;
        }

    }
}
