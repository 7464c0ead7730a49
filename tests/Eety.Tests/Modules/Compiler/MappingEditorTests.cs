using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using CommonServiceLocator;
using Eety.Tests.Application;
using Eety.Tests.Runtime;
using Framework.Application.Data;
using Framework.Presentation;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Compiler.Presentation;
using Inject.Providers;
using Inject.Runtime;
using Microsoft.Practices.Prism.Events;
using Framework.Reflection.Caching;
using Framework.Validation;
using Inject.Modules.Infrastructure;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Eety.Tests.Modules.Compiler
{
    /// <summary>
    /// The mapping editor's view models as the editor joins them, below its WPF trees: the model
    /// tree, the data tree's selected node (read through its generic base) and the mapping tree
    /// whose commands run the builders; a mapped element's phase adds and removes its triggers.
    /// </summary>
    public class MappingEditorTests
    {
        /// <summary>
        /// A data tree node, as the connection's entity nodes are seen by the editor.
        /// </summary>
        private sealed class Node<T> : SolutionTreeViewItemModel<T> where T : class, new()
        {
            public Node(T item) : base(item, null) { }
            public override string Name { get; set; }
        }

        /// <summary>
        /// What the desktop's container adds to the engine's for the view models.
        /// </summary>
        private static void Register()
        {
            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterType<IClassCache, ApplicationClassCache>(new ContainerControlledLifetimeManager());
            container.RegisterType<IValidationFactory, ValidationFactory>(new ContainerControlledLifetimeManager());
        }

        [Fact]
        public void ADelimitedFilesEntityMappedThroughTheEditorIsSavedOpenedAndRun()
        {
            using (var engine = new Engine())
            {
                Register();
                var people = engine.Class("Person", ("id", DataType.Integer), ("name", DataType.String), ("born", DataType.DateTime));
                var other = engine.Class("Other", ("id", DataType.Integer));
                var csv = engine.Path(".csv");
                File.WriteAllText(csv, "id,name,born\r\n1,Ann,2001-02-03\r\n2,Bob,1999-12-31\r\n");
                // The file's table as the delimited file's connection wizard reads it.
                var connection = engine.File(Engine.Dsv, csv);
                var table = new DataEntity { Name = "people", Identifier = "people", CanInsert = true, CanUpdate = true, CanDelete = true };
                foreach (var column in new[] { "id", "name", "born" })
                {
                    var type = TypeInfo.Create(typeof(string));
                    type.Size = 255;
                    table.Properties.Add(new DataProperty { Name = column, Identifier = column, Ordinal = table.Properties.Count, TypeInfo = type });
                }
                connection.Source.Entities.Add(table);
                var source = DataSourceCollectionProvider.GetCollection(connection).Single();
                var mapping = DataMappingFactory.Create(engine.Application, MappingType.Extract);
                var modelTree = new ModelTreeViewModel(engine.Model);
                ITreeViewItemModel data = null;
                var filter = new DataMappingFilter();
                var tree = new DataMappingTreeViewModel(mapping, modelTree, Fake<ITreeViewModel>.Of(m => m == "get_SelectedItem" ? data : null), () => filter);

                modelTree.SelectedItem = modelTree.Root.Children[0];
                Assert.False(tree.InsertCommand.CanExecute(null));
                data = new Node<DataEntity>(source.Entities.Single());
                Assert.True(tree.InsertCommand.CanExecute(null));
                tree.InsertCommand.Execute(null);

                // The entity is mapped once; its properties are matched by name.
                Assert.False(tree.InsertCommand.CanExecute(null));
                var entity = (IDataMappingTreeViewItemModel)Assert.Single(Assert.Single(tree.Items).Children);
                Assert.Equal(new[] { "id", "name", "born" }, entity.Children.Cast<IDataPropertyMappingViewModel>().Select(p => p.MappingName));
                Assert.True(entity.IsMatching && entity.ReadMode && !entity.WriteMode);
                // A filter on another classifier leaves the tree empty.
                filter.ModelUid = other.Uid;
                tree.FilterCommand.Execute(null);
                Assert.Empty(tree.Items);

                engine.Phase<ExtractPhase>(mapping.Sources.Single().Entities.Single());
                var xml = engine.Path(".xml");
                WorkflowTests.XmlTable(xml, ("id", typeof(int)), ("name", typeof(string)), ("born", typeof(DateTime)));
                engine.Phase<LoadPhase>(engine.Map(engine.File("Xml", xml), people, "People"));

                Assert.Equal(TaskStatus.RanToCompletion, engine.RunSaved());
                var rows = XDocument.Load(xml).Root.Elements("People").Select(e => new[] { (string)e.Element("id"), (string)e.Element("name"), ((DateTime)e.Element("born")).ToString("yyyy-MM-dd") });
                Assert.Equal(WorkflowTests.Written, rows.OrderBy(r => r[0]));
            }
        }

        [Fact]
        public void ASourceMappingEmptiedOfItsEntitiesStaysInTheTreeUnfilteredAndIsRemoved()
        {
            using (var engine = new Engine())
            {
                Register();
                var people = engine.Class("Person", ("id", DataType.Integer));
                var mapping = engine.Map(engine.File(Engine.Dsv, engine.Path(".csv")), people, "people").Source.Mapping;
                var tree = new DataMappingTreeViewModel(mapping, new ModelTreeViewModel(engine.Model), Fake<ITreeViewModel>.Of(m => null), () => new DataMappingFilter());

                tree.SelectedItem = Assert.Single(Assert.Single(tree.Items).Children);
                tree.RemoveCommand.Execute(null);
                tree.SelectedItem = Assert.Single(tree.Items);
                tree.RemoveCommand.Execute(null);

                Assert.Empty(mapping.Sources);
                Assert.Empty(tree.Items);
            }
        }

        [Fact]
        public void ATriggerIsAddedAndRemovedThroughAPhaseAndOneOfferedOnceStaysOfferedOnce()
        {
            using (var engine = new Engine())
            {
                Register();
                var people = engine.Class("Person", ("id", DataType.Integer), ("name", DataType.String));
                var entity = engine.Map(engine.File(Engine.Dsv, engine.Path(".csv")), people, "people");
                var phase = new DataMappingPhaseViewModel<DataEntity, DataEntityMapping>(TriggerTask.Save, entity,
                    new DataEntityMappingTriggerFactoryCollectionFactory(), f => new DataEntityMappingTrigger(f));
                var offered = new DataMappingTriggerFactoryViewModel<DataEntity, DataEntityMapping>(new DataEntityAddRowsTriggerFactory(), phase.AddTriggerCommand);

                phase.AddTriggerCommand.Execute(offered);

                var trigger = Assert.IsType<DataEntityMappingTrigger>(Assert.Single(entity.Triggers));
                // A row or toolbar bound before can't add the trigger a second time.
                Assert.False(phase.AddTriggerCommand.CanExecute(offered));
                var row = new DataMappingTriggerViewModel<DataEntity, DataEntityMapping>(trigger, phase.RemoveTriggerCommand);
                Assert.Equal(typeof(DataEntityAddRowsTrigger), row.Type);

                phase.RemoveTriggerCommand.Execute(row);

                Assert.Empty(entity.Triggers);
                Assert.False(phase.RemoveTriggerCommand.CanExecute(row));
                Assert.True(phase.AddTriggerCommand.CanExecute(offered));
            }
        }
    }
}
