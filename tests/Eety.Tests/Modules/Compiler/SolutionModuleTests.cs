using System;
using System.Linq;
using CommonServiceLocator;
using Eety.Tests.Runtime;
using Framework.Application.Infrastructure;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Modules;
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Compiler.Presentation;
using Inject.Modules.Explorer;
using Inject.Runtime;
using Unity;
using Xunit;

namespace Eety.Tests.Modules.Compiler
{
    /// <summary>
    /// The solution module's job below its dialogs and menus (WPF, which Mono can't load): a
    /// solution file opened through the file service the explorer module registers, then the
    /// checked mappings of another solution file imported into its application.
    /// </summary>
    public class SolutionModuleTests
    {
        [Fact]
        public void ASolutionOpensThroughItsFileServiceAndImportsAnotherFilesMappings()
        {
            using (var engine = new Engine())
            {
                var people = engine.Class("People", ("Id", DataType.Integer));
                engine.Map(engine.Sqlite(engine.Path(".sqlite")), people, "people");
                var path = engine.Save();
                engine.Application.Uid = Guid.NewGuid();
                engine.Application.Mappings[0].Name = "other";
                var other = engine.Save();
                new ExplorerModule(ServiceLocator.Current.GetInstance<IUnityContainer>(), null).Initialize();
                var dialog = new SingleFileDialogParams<SolutionFile>();

                var file = FileServiceFactory.CreateByFormatType(new FileRequest(path, FileRequestType.Open).Type);
                Engine.Open(() => file.Load(path));
                var target = SolutionLocator.Resolve().Application;
                var source = new Solution();
                Engine.Open(() => { source.Open(other); return true; });
                var list = new DataMappingImportListModel(target, source.Application);
                list.Items.Single().Checked = true;
                foreach (var mapping in list.ToImport)
                    DataMappingFactory.Import(mapping, target);

                Assert.Equal(new[] { ".eety", "Eety Solution (*.eety)|*.eety" }, new[] { dialog.DefaultExt, dialog.Filters });
                Assert.Equal(new[] { "people", "other" }, target.Mappings.Select(m => m.Name));
                Assert.Same(target.Providers.Single().Connections.Single(), target.Mappings[1].Sources.Single().Connection);
                Assert.Empty(new DataMappingImportListModel(target, target).Items);
                // An application with no model takes no mapping, even with no mappings of its own.
                Assert.Empty(new DataMappingImportListModel(new Inject.Models.Runtime.Application(), source.Application).Items);
                // A new connection under a provider the target has can be imported; one it already holds can't.
                var held = target.Providers.Single().Connections.Single();
                Assert.True(ConnectionFactory.CanImport(new Connection { Provider = target.Providers.Single() }, target));
                Assert.False(ConnectionFactory.CanImport(held, target));
            }
        }
    }
}
