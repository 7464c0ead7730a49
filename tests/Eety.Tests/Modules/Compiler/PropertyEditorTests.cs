using System;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Events;
using Framework.Validation;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Controls;
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Compiler.Presentation;
using Inject.Modules.Modeler.Integration;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Xunit;

namespace Eety.Tests.Modules.Compiler
{
    /// <summary>
    /// What the designer's property editors edit: a phase's mappings, the model tree's nodes (F4) and
    /// the schedule window's reset.
    /// </summary>
    public class PropertyEditorTests : IDisposable
    {
        private readonly IEventAggregator _Events = new EventAggregator();

        public PropertyEditorTests()
        {
            var container = new UnityContainer();
            container.RegisterInstance(_Events);
            container.RegisterType<IValidationFactory, AnnotationValidationFactory>();
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
        }

        public void Dispose()
        {
            ServiceLocator.SetLocatorProvider(null);
        }

        [Fact]
        public void APhaseMappingsMappingIsChosenThroughItsDescriptor()
        {
            var application = new Inject.Models.Runtime.Application { Model = new Model() };
            var first = new DataMapping { Name = "first", ReadMode = true };
            var second = new DataMapping { Name = "second", ReadMode = true };
            foreach (var mapping in new[] { first, new DataMapping { Name = "load", WriteMode = true }, second })
                application.Mappings.Add(mapping);
            var workflow = new Workflow();
            application.Workflows.Add(workflow);
            var phase = new ExtractPhase();
            workflow.Phases.Add(phase);
            phase.Mappings.Add(new PhaseMapping(first, ContextAggregation.None, ContextConflict.Replace));

            // The grid's mapping combo lists GetMappings of the phase's existing mapping.
            var descriptor = new ExtractPhaseDescriptor(phase).Mappings.Single();
            var offered = descriptor.GetMappings();
            Assert.Equal(new object[] { first, second }, offered);
            descriptor.Mapping = (DataMapping)offered[1];
            Assert.Same(second, phase.Mappings.Single().Mapping);
        }

        [Fact]
        public void F4OnAModelTreeNodeShowsItsElementsProperties()
        {
            var classifier = new Classifier { Name = "Customer" };
            classifier.Properties.Add(new Property { Name = "Id" });
            var model = new Model();
            model.Classifiers.Add(classifier);
            var tree = new ModelTreeViewModel(model);
            var requests = new List<IViewRequest<Type>>();
            _Events.GetEvent<ViewRequestEvent<Type>>().Subscribe(requests.Add, ThreadOption.PublisherThread, true, null);

            tree.SelectedItemChangedCommand.Execute(tree.Root.Children[0].Children[0]);
            tree.ShowPropertyViewCommand.Execute(null);
            var node = (PropertyViewModel)requests.Single().ViewModel;
            Assert.Equal("Id", node.Title);
            ((PropertyDescriptor)node.Descriptor).IsKey = true;
            Assert.True(classifier.Properties[0].IsKey);
        }

        [Fact]
        public void ResetClearsTheExpressionAndThePagesShowIt()
        {
            var window = new CronExpressionWindowModel("0 0 7 ? * 2");
            var weekly = window.Weekly;
            var raised = new List<string>();
            weekly.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            window.ResetCommand.Execute(null);
            Assert.Equal(string.Empty, window.Scheduling);
            Assert.Contains(string.Empty, raised);
            weekly.OnFriday = true;
            Assert.Equal("0 0 0 ? * 6", window.Scheduling);
        }
    }
}
