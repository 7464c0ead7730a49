using System;
using System.IO;
using System.Linq;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Ionic.Zip;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Xunit;

namespace Eety.Tests.Models
{
    public class ModelFileTests : IDisposable
    {
        private readonly string _Path = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(_Path);
        }

        [Fact]
        public void MappingFileSavesAndLoadsItsMapping()
        {
            var mapping = new DataMapping { Name = "Sales", Version = "2" };
            var source = new DataSourceMapping { Name = "db", SourceName = "sales", ModelUid = Guid.NewGuid() };
            var entity = new DataEntityMapping { Name = "Orders", EntityName = "orders", CanInsert = true };
            var property = new DataPropertyMapping { Name = "Total", PropertyName = "total", PropertyUid = Guid.NewGuid(), TypeInfo = TypeInfo.Create(typeof(decimal)) };
            entity.Properties.Add(property);
            source.Entities.Add(entity);
            mapping.Sources.Add(source);

            new MappingFile(mapping).Save(_Path);
            var file = new MappingFile();
            file.Open(_Path);

            var loaded = file.Mapping;
            Assert.Equal("Sales", loaded.Name);
            Assert.Equal(mapping.Uid, loaded.Uid);
            var loadedSource = loaded.Sources.Single();
            Assert.Same(loaded, loadedSource.Mapping);
            Assert.Equal(source.ModelUid, loadedSource.ModelUid);
            var loadedEntity = loadedSource.Entities.Single();
            Assert.Same(loadedSource, loadedEntity.Source);
            Assert.True(loadedEntity.CanInsert);
            var loadedProperty = loadedEntity.Properties.Single();
            Assert.Same(loadedEntity, loadedProperty.Entity);
            Assert.Equal(property.PropertyUid, loadedProperty.PropertyUid);
            Assert.Equal(typeof(decimal), loadedProperty.PropertyType);
            Assert.Equal(29, ((NumericTypeInfo)loadedProperty.TypeInfo).Precision);
        }
    
        [Fact]
        public void ModelerFileSavesAndLoadsItsModel()
        {
            var model = new Model { Name = "Shop" };
            var customer = new Classifier { Name = "Customer" };
            var id = new Property { Name = "Id", IsKey = true, DataType = Inject.Models.DataType.Integer };
            customer.Properties.Add(id);
            var order = new Classifier { Name = "Order" };
            var owner = new Property { Name = "CustomerId", DataType = Inject.Models.DataType.Integer };
            order.Properties.Add(owner);
            model.Classifiers.Add(customer);
            model.Classifiers.Add(order);
            var association = new Association { Name = "Places", From = order, To = customer };
            association.References.Add(new Reference { From = owner, To = id });
            model.Associations.Add(association);

            new ModelerFile(model).Save(_Path);
            var file = new ModelerFile();
            file.Open(_Path);

            var loaded = file.Model;
            Assert.Equal(new[] { "Customer", "Order" }, loaded.Classifiers.Select(c => c.Name));
            var loadedId = loaded.Find<Property>(id.Uid);
            Assert.True(loadedId.IsKey);
            Assert.Same(loaded.Classifiers[0], loadedId.Classifier);
            Assert.Equal(new[] { id.Uid }, loaded.Classifiers[0].GetKeys());
            var loadedAssociation = loaded.Associations.Single();
            Assert.Same(loaded.Classifiers[1], loadedAssociation.From);
            Assert.Same(loadedId, loadedAssociation.References.Single().To);
        }
    
        [Fact]
        public void ApplicationEntryKeepsWorkflowsAndProtectedPassword()
        {
            var application = new Inject.Models.Runtime.Application { Name = "App" };
            var provider = new Provider { Name = "Sqlite", Invariant = "System.Data.SQLite" };
            var connection = new Connection { Name = "db", UserName = "sa", Password = "s3cret" };
            provider.Connections.Add(connection);
            application.Providers.Add(provider);
            var mapping = new DataMapping { Name = "Sales" };
            application.Mappings.Add(mapping);
            var workflow = new Workflow { Name = "Nightly", Scheduling = "0 0 2 * * ?" };
            var extract = new ExtractPhase { Name = "Extract" };
            extract.Mappings.Add(new PhaseMapping(mapping, ContextAggregation.None, ContextConflict.Keep));
            workflow.Phases.Add(extract);
            application.Workflows.Add(workflow);

            using (var zip = new ZipFile())
            {
                new ZipFileEntrySerializer(zip).SaveZipEntry("solution.application", application);
                zip.Save(_Path);
            }
            Inject.Models.Runtime.Application loaded;
            string xml;
            using (var zip = ZipFile.Read(_Path))
            {
                loaded = new ZipFileEntrySerializer(zip).LoadZipEntry<Inject.Models.Runtime.Application>("solution.application");
                var stream = new MemoryStream();
                zip["solution.application"].Extract(stream);
                xml = System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }

            Assert.DoesNotContain("s3cret", xml);
            var loadedConnection = loaded.Providers.Single().Connections.Single();
            Assert.Equal("s3cret", loadedConnection.Password);
            var loadedWorkflow = loaded.Workflows.Single();
            Assert.Same(loaded, loadedWorkflow.Application);
            var phase = loadedWorkflow.GetPhase<ExtractPhase>();
            Assert.Same(loaded.Mappings.Single(), phase.Mappings.Single().Mapping);
            Assert.Equal("0 0 2 * * ?", loadedWorkflow.Scheduling);
        }
    }
}
