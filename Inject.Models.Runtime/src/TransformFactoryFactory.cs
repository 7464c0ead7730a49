/*
 * Looks up transform factories from the locator, which is resolved through the service locator on
 * every call. Filtering is done on metadata before Select reads Value, so only matching factories
 * are instantiated. The list form returns a deferred query sorted by Priority then Name, or an
 * empty array when no factories were imported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework.Application.Data;
using CommonServiceLocator;

namespace Inject.Models.Runtime
{
    public sealed class TransformFactoryFactory
    {
        public static IEnumerable<ITransformFactory<TTarget>> Create<TTarget>(TransformType type) where TTarget : Modeler.ModelElement<TTarget>
        {
            ITransformFactoryLocator locator = ServiceLocator.Current.GetInstance<ITransformFactoryLocator>();
            return locator.Factories != null ?
                locator.Factories.Where(f => f.Metadata.Type == type).Select(f => f.Value).Cast<ITransformFactory<TTarget>>().OrderBy(f => f.Priority).ThenBy(f => f.Name) : 
                new ITransformFactory<TTarget>[0];
        }

        public static ITransformFactory<TTarget> Create<TTarget>(string uid) where TTarget : Modeler.ModelElement<TTarget>
        {
            ITransformFactoryLocator locator = ServiceLocator.Current.GetInstance<ITransformFactoryLocator>();
            // Returns null when no factory has the uid, and throws when several do.
            return locator.Factories != null ?
                locator.Factories.Where(f => f.Metadata.Id == uid).Select(f => f.Value).Cast<ITransformFactory<TTarget>>().SingleOrDefault() :
                null;
        }
    }
}
