/*
 * Turns each association of a data entity into a model Association between two classifiers, with
 * one Reference per column pair linking a property of the source classifier to a property of the
 * target. Classifiers and properties are looked up by name. Each new element is created through a
 * unit of work taken from the service locator and then added to the model's collections.
 */
using System;
using System.Linq;
using Framework.Integration;
using Inject.Models.Modeler;
using Inject.Providers;
using Inject.Models.Runtime;
using Inject.Runtime;
using CommonServiceLocator;
using Model = Inject.Models.Modeler.Model;

namespace Inject.Modules.Compiler.Integration
{
    public sealed class AssociationBuilder
    {
        public static void Build(Model model, DataEntity entity)
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
                foreach (DataAssociation dataAssociation in entity.Associations)
                {
                    // Classifier names must be unique in the model, since SingleOrDefault throws
                    // if two classifiers share the name.
                    Classifier from = model.Classifiers.SingleOrDefault(c => c.Name == dataAssociation.SourceName);
                    Classifier to = model.Classifiers.SingleOrDefault(c => c.Name == dataAssociation.TargetName);

                    // Create the association
                    Association association = unitOfWork.Create<Association>();

                    // From & To
                    association.Name = dataAssociation.Identifier;
                    association.Creation = DateTime.Now;
                    association.FromUid = from.Uid;
                    association.ToUid = to.Uid;

                    foreach (DataReference dataReference in dataAssociation.References)
                    {
                        // Column pairs resolve against the properties of the two classifiers found
                        // above, so every reference links the same two classifiers as its
                        // association.
                        Property from2 = from.Properties.SingleOrDefault(p => p.Name == dataReference.SourceName);
                        Property to2 = to.Properties.SingleOrDefault(p => p.Name == dataReference.TargetName);

                        Reference reference = unitOfWork.Create<Reference>();

                        // From & To
                        reference.Creation = DateTime.Now;
                        reference.FromUid = from2.Uid;
                        reference.ToUid = to2.Uid;

                        // Name
                        reference.Name = dataReference.Identifier;

                        // References
                        association.References.Add(reference);
                    }

                    // Associations
                    model.Associations.Add(association);
                }
        }
    }
}
