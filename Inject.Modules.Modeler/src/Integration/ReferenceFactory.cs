/*
 * Creates Reference instances from a unit of work resolved through the service locator. Each one
 * gets the default name from the resources and the current time as its creation time. The list
 * overload also appends the new reference to the given list. The Association overload returns the
 * reference without adding it to any collection.
 */
using Framework.Integration;
using Inject.Models.Modeler;
using Inject.Modules.Modeler.Properties;
using CommonServiceLocator;
using System;
using System.Collections.Generic;

namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Provides a factory for creating new  <see cref="Reference"/> types.
    /// </summary>
    public sealed class ReferenceFactory
    {
        public static Reference Create(IList<Reference> references)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var item = unitOfWork.Create<Reference>();
                item.Name = Resources.ReferenceFactoryDefaultName;
                item.Creation = DateTime.Now;
                references.Add(item);
                return item;
            }
        }
        public static Reference Create(Association association)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var item = unitOfWork.Create<Reference>();
                item.Name = Resources.ReferenceFactoryDefaultName;
                item.Creation = DateTime.Now;
                return item;
            }
        }
    }
}
