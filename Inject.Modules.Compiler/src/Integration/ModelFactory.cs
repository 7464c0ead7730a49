/*
 * Rebuilds the solution's model from a data source and decides whether a rebuild is allowed.
 * Create loads the solution's model and renames it after the source. It requests the source
 * schema, then adds one classifier per non-view entity, then builds associations in a second pass.
 * CanCreate allows a build only while no application mapping has a source bound to that model.
 */
using System;
using System.Linq;
using Framework.Events;
using Framework.Integration;
using Inject.Models.Runtime;
using Inject.Models.Modeler;
using Inject.Providers;
using Inject.Models;
using CommonServiceLocator;

namespace Inject.Modules.Compiler.Integration
{
    public sealed class ModelFactory
    {
        public static Model Create(DataSource source)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var repository = new Repository<Inject.Runtime.Solution>(unitOfWork);
                // When the solution has no model, Create returns null without touching the source
                // or its schema.
                var model = repository.Single().Model;
                if (model != null)
                {
                    model.Name = source.Name;

                    // Existing classifiers and associations are cleared first, so a rebuild
                    // replaces the model's contents and does not merge into them.
                    model.Classifiers.Clear();
                    model.Associations.Clear();
                    // The schema is requested before the entity loops, which read source.Entities.
                    DataSourceSchemaProvider.GetSchema(source);

                    foreach (var entity in source.Entities.Where(e => e.IsView == false))
                    {
                        model.Classifiers.Add(ClassifierFactory.Create(entity));
                    }

                    // This filter does not exclude views, so a view with associations is still
                    // passed to the association builder even though it got no classifier.
                    foreach (var entity in source.Entities.Where(e => e.Associations.Count > 0))
                    {
                        // Associations are built only after every non-view entity has its
                        // classifier in the model.
                        AssociationBuilder.Build(model, entity);
                    }
                }
                return model;
            }
        }

        public static bool CanCreate(DataSource source)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var repository = new Repository<Inject.Runtime.Solution>(unitOfWork);
                var model = repository.Single().Model;
                if (model != null)
                {
                    // Flattens every mapping's sources and returns true only when none has this
                    // model's Uid; one matching source among any number of mappings gives false.
                    return source.Connection.Provider.Application.Mappings.SelectMany(m => m.Sources,
                                           (m, s) => new { m, s }).Where(a => a.s.ModelUid == model.Uid).Select(a => a.s).Count() == 0;
                }
                // With no model, nothing can be built, so the answer is false.
                return false;
            }
        }
    }
}
