using System;

using CommonServiceLocator;
using Microsoft.Practices.Prism.Regions;

using Framework.Events;
using Framework.Extensions;
using Framework.Integration;

using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

using Inject.Providers;
using Inject.Runtime;

using Inject.Modules.Compiler.Properties;

namespace Inject.Modules.Compiler.Integration
{
    public sealed class DataMappingFactory
    {
        /// <summary>
        /// Creates a new DataMapping with default properties.
        /// </summary>
        /// <param name="application">The parent of the newly created instance.</param>
        /// <param name="type">The intended type of mapping.</param>
        public static DataMapping Create(Application application, MappingType type)
        {
            using (IUnitOfWork work = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                // The unit of work is disposed on return, so the returned item outlives the scope
                // that created it.
                DataMapping item = work.Create<DataMapping>();
                item.Name = Resources.DataMappingFactoryDefaultName;
                // Extract mappings only read and Load mappings only write; any other type both
                // reads and writes.
                item.ReadMode = type != MappingType.Load;
                item.WriteMode = type != MappingType.Extract;
                item.Creation = DateTime.Now;

                application.Mappings.Add(item);

                // Raised after the item joins application.Mappings, so listeners see it in place.
                RefreshRequestEvent.RaiseEvent(item);
                return item;
            }
        }

        /// <summary>
        /// Imports the entire <see cref="DataMapping"/> into the scope of <paramref name="application"/>.
        /// </summary>
        /// <param name="mapping">The <see cref="DataMapping"/> instance to import.</param>
        /// <param name="application">The parent of the newly imported instance.</param>
        public static void Import(DataMapping mapping, Application application)
        {
            Model model = application.Model;
            // The copy starts with no sources; the loop below adds one clone per original source.
            DataMapping item = Clone(application, mapping);

            foreach (DataSourceMapping source in mapping.Sources)
            {
                Connection connection = source.Connection;

                // Connections are imported only when CanImport allows it; the source clone is
                // added either way.
                if (ConnectionFactory.CanImport(connection, application))
                {
                    ConnectionFactory.Import(connection, application);
                }

                DataSourceMapping componentSource      = source.Clone();
                item.Sources.Add(componentSource);

                foreach (DataEntityMapping entity in source.Entities)
                {
                    // A classifier already in the target model is reused; otherwise the one from
                    // the mapping's own application model is added.
                    Classifier componentClassifier     = model.Find<Classifier>(entity.EntityUid);

                    if (componentClassifier == null)
                    {
                        componentClassifier            = mapping.Application.Model.Find<Classifier>(entity.EntityUid);
                        model.Classifiers.Add(componentClassifier);
                    }

                    foreach (DataPropertyMapping property in entity.Properties)
                    {
                        // Properties missing from the target model are added to the classifier
                        // found or copied above.
                        Property componentProperty     = model.Find<Property>(property.PropertyUid);

                        if (componentProperty == null)
                        {
                            componentProperty          = mapping.Application.Model.Find<Property>(property.PropertyUid);
                            componentClassifier.Properties.Add(componentProperty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines if the specified <see cref="DataMapping"/> can be imported into the specified <see cref="Application"/>.
        /// </summary>
        /// <param name="mapping">The <see cref="DataMapping"/> instance to import.</param>
        /// <param name="target">The instance where <paramref name="mapping"/> would be imported.</param>
        public static bool CanImport(DataMapping mapping, Application target)
        {
            // A mapping is never imported into the application it already belongs to.
            if (target.Uid == mapping.Application.Uid)
            {
                return false;
            }

            if (target.Model == null)               // target application has no model assigned, so it cannot be determined
            {
                return false;
            }

            if (target.Mappings.Count == 0)         // mappings can be always imported into an application with a model and without any defined mapping
            {
                return true;
            }


            // With existing mappings and a model, every component the mapping needs must already
            // be in the target model.
            return mapping.IsMatchingModel();       // determines if all the components required by the data mapping are already present in model (full-match)
        }

        /// <summary>
        /// Makes a copy of the <see cref="DataMapping" /> along with all of it's child elements.
        /// </summary>
        /// <param name="application">The parent of the copy.</param>
        /// <param name="original">The <see cref="DataMapping" /> which will be copied.</param>
        /// <returns>The newly created <see cref="DataMapping" />.</returns>
        private static DataMapping Clone(Application application, DataMapping original)
        {
            // Sources are cleared after the copy is attached, so Import can rebuild them with
            // their dependencies.
            DataMapping item = original.Clone();

            application.Mappings.Add(item);
            item.Sources.Clear();

            return item;
        }
    }
}
