/*
 * Models a runtime application as an element that owns its workflows, providers, data mappings and
 * localizations, and derives an overall status from its workflows. Each collection is created with
 * the application as its parent, both for a fresh instance and for a copy, and DoClone reaches the
 * copy path through the protected copy constructor. ApplicationExtensions decides whether a model
 * element or a mapping element may be deleted. It scans the application's mappings and workflows
 * for a reference to the element's Uid and returns false at the first match.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Framework.Application.Data;
using Inject.Models.Modeler;

namespace Inject.Models.Runtime
{
    public class Application : Element<Application>, IApplication
    {
        /// <summary>
        /// The four collections are created once in each constructor and never replaced; the
        /// getters below expose these same instances.
        /// </summary>
        private readonly ProviderCollection _Providers;
        private readonly DataMappingCollection _Mappings;
        private readonly WorkflowCollection _Workflows;
        private readonly LocalizationCollection _Localizations;

        /// <summary>
        /// Not serialized, and not carried over by the copy constructor, so a clone starts with Uri
        /// and Model unset.
        /// </summary>
        [XmlIgnore]
        public string Uri { get; set; }

        [XmlIgnore]
        public Model Model { get; set; }

        public bool Autorun { get; set; }

        public string LayoutId { get; set; }

        public ApplicationStatus Status
        {
            // Workflows are checked in collection order, and the first one that is Created or
            // Faulted decides the result; any other status is passed over. For workflows with
            // statuses RanToCompletion, Faulted, Created the answer is Faulted, because Faulted is
            // met first. With no workflows at all the result is RanToCompletion.
            get
            {
                foreach (var workflow in Workflows)
                {
                    if (workflow.Status == ApplicationStatus.Created)
                    {
                        return ApplicationStatus.Created;
                    }

                    if (workflow.Status == ApplicationStatus.Faulted)
                    {
                        return ApplicationStatus.Faulted;
                    }
                }

                return ApplicationStatus.RanToCompletion;
            }
        }

        public ProviderCollection Providers
        {
            get { return _Providers; }
        }

        public DataMappingCollection Mappings
        {
            get { return _Mappings; }
        }

        public WorkflowCollection Workflows
        {
            get { return _Workflows; }
        }

        public LocalizationCollection Localizations
        {
            get { return _Localizations; }
        }

        /// <summary>
        /// Each collection receives this application as its parent.
        /// </summary>
        public Application()
        {
            _Workflows = new WorkflowCollection(this);
            _Providers = new ProviderCollection(this);
            _Mappings = new DataMappingCollection(this);
            _Localizations = new LocalizationCollection(this);
        }

        /// <summary>
        /// Copies the scalar settings and builds new collections, owned by the copy, from the
        /// original's items.
        /// </summary>
        protected Application(Application original)
            : base(original)
        {
            Autorun = original.Autorun;
            LayoutId = original.LayoutId;
            _Workflows = new WorkflowCollection(this, original.Workflows);
            _Providers = new ProviderCollection(this, original.Providers);
            _Mappings = new DataMappingCollection(this, original.Mappings);
            _Localizations = new LocalizationCollection(this, original.Localizations);
        }

        /// <summary>
        /// Supplies the copy for the base class's cloning by way of the copy constructor.
        /// </summary>
        protected override Application DoClone()
        {
            return new Application(this);
        }
    }

    public static class ApplicationExtensions
    {
        /// <summary>
        /// Returns false when the element's Uid is used as a model, entity or property in any
        /// mapping source, or as the model of any operation in a workflow's TransformPhase. For a
        /// Classifier, an operation that refers to one of its properties also blocks deletion.
        /// </summary>
        public static bool CanDelete(this Application application, IModelElement element)
        {
            var uid = element.Uid;

            foreach (var mapping in application.Mappings)
            {
                foreach (var source in mapping.Sources)
                {
                    if (source.ModelUid == uid)
                    {
                        return false;
                    }

                    foreach (var entity in source.Entities)
                    {
                        if (entity.EntityUid == uid)
                        {
                            return false;
                        }

                        foreach (var property in entity.Properties)
                        {
                            if (property.PropertyUid == uid)
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            foreach (var worflow in application.Workflows)
            {
                // Cast requires every operation of the TransformPhase to be an
                // ITransformPhaseOperation; otherwise enumeration throws InvalidCastException.
                var operations = worflow.GetPhase<TransformPhase>().Operations.Cast<ITransformPhaseOperation>().ToList();

                foreach (var operation in operations)
                {
                    if (operation.ModelUid == uid)
                    {
                        return false;
                    }

                    // This check sits inside the operation loop, so a Classifier's property
                    // references are examined only in workflows whose TransformPhase has
                    // operations.
                    var classifier = element as Classifier;

                    if (classifier != null)
                    {
                        foreach (var property in classifier.Properties)
                        {
                            if (operation.ModelUid == property.Uid)
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Scans every DataActivity phase of every workflow. A DataMapping is blocked only by an
        /// activity mapping with its Uid. Any other element is blocked by an activity operation
        /// with its Uid. A DataSourceMapping or DataEntityMapping is also blocked when any of its
        /// entities or properties cannot be deleted.
        /// </summary>
        public static bool CanDelete(this Application application, IMappingElement element)
        {
            var uid = element.Uid;

            foreach (var workflow in application.Workflows)
            {
                foreach (var activity in workflow.GetPhases<DataActivity>())
                {
                    // For a DataMapping the operation and child checks below are skipped, and the
                    // scan moves to the next activity.
                    if (element is DataMapping)
                    {
                        foreach (var phaseMapping in activity.Mappings)
                        {
                            if (phaseMapping.MappingUid == uid)
                            {
                                return false;
                            }
                        }

                        continue;
                    }

                    foreach (var operation in activity.Operations.Cast<IDataActivityTrigger>())
                    {
                        if (operation.MappingUid == uid)
                        {
                            return false;
                        }
                    }

                    // ReSharper disable once UseInstanceOfPatternMatch
                    if (element is DataSourceMapping)
                    {
                        // Each entity is checked by a nested CanDelete call that scans the
                        // application again. This runs once per activity, so with no DataActivity
                        // phases the children are never checked and the result is true.
                        foreach (var entity in ((DataSourceMapping)element).Entities)
                        {
                            if (application.CanDelete(entity) == false)
                            {
                                return false;
                            }
                        }

                        continue;
                    }
                    
                    // ReSharper disable once UseInstanceOfPatternMatch
                    if (element is DataEntityMapping)
                    {
                        // Same as for entities: one nested CanDelete call per property.
                        foreach (var property in ((DataEntityMapping)element).Properties)
                        {
                            if (application.CanDelete(property) == false)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            
            return true;
        }
    }

}
