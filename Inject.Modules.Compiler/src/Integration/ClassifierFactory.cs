/*
 * Builds a classifier for a data entity and reports whether one can be built. Create takes a unit
 * of work from the service locator for the duration of the call, adds the new classifier to the
 * application's model, and fills its properties from the entity's properties through
 * PropertyFactory.
 */
using System;
using System.Linq;
using Framework.Integration;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Providers;
using CommonServiceLocator;

namespace Inject.Modules.Compiler.Integration
{
    public sealed class ClassifierFactory
    {
        #region static methods

        public static Classifier Create(DataEntity entity)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var application = entity.Source.Connection.Provider.Application;
                var classifier = unitOfWork.Create<Classifier>();
                classifier.Name = entity.Identifier;
                classifier.Creation = DateTime.Now;
                application.Model.Classifiers.Add(classifier);
                // The collection provider is called only when the entity has no properties yet; an
                // entity whose properties are already present is not reloaded before the loop
                // reads them.
                if (entity.Properties.Count == 0)
                {
                    DataPropertyCollectionProvider.GetCollection(entity);
                }
                foreach (var property in entity.Properties)
                {
                    classifier.Properties.Add(PropertyFactory.Create(property));
                }
                return classifier;
            }
        }

        public static bool CanCreate(Model model, DataEntity entity)
        {
            // True only when no classifier in the model has this name, compared ignoring case:
            // with a classifier "Order", an entity identified as "ORDER" gives false.
            return model.Classifiers.Count(c => String.Compare(c.Name, entity.Identifier, true) == 0) == 0;
        }
        #endregion
    }
}
