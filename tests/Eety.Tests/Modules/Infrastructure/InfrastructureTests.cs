using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using CommonServiceLocator;
using Ellerio.Eety.Infrastructure;
using Framework;
using Framework.Application;
using Framework.Application.Infrastructure;
using Framework.Reflection.Caching;
using Framework.Validation;
using Inject.Modules.Infrastructure;
using Inject.Modules.Infrastructure.Loggers;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Eety.Tests.Modules.Infrastructure
{
    public class InfrastructureTests : IDisposable, ILoggable
    {
        private sealed class Observer : LoggingObserver<LoggingItem>
        {
            public Observer(Log4NetService service) : base(service) { }
            protected override bool Accept(LoggingItem item) { return true; }
        }

        private readonly UnityContainer _Container = new UnityContainer();

        public InfrastructureTests()
        {
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(_Container));
        }

        public void Dispose()
        {
            ServiceLocator.SetLocatorProvider(null);
        }

        [Fact]
        public void ConsoleRegistrationsLogThroughLog4NetConfiguration()
        {
            // As the console program's ConfigureContainer registers them.
            _Container.RegisterType<IClassCache, ApplicationClassCache>(new ContainerControlledLifetimeManager());
            _Container.RegisterType<IValidationFactory, ValidationFactory>(new ContainerControlledLifetimeManager());
            _Container.RegisterType<ISingletonContainer, SingletonContainer>(new ContainerControlledLifetimeManager());
            _Container.RegisterType<ILoggingService, Log4NetService>(new ContainerControlledLifetimeManager());
            var observer = new Observer((Log4NetService)_Container.Resolve<ILoggingService>());
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            var error = new InvalidOperationException();
            try
            {
                this.Trace("t", "read {0}", 1.5);
                this.Notice("t", "notice");
                this.Error(error, "t", "error");
                this.Fatal(error, "t", "fatal");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            var items = observer.Events;
            Assert.Equal(new[] { "read 1.5", "notice", "error", "fatal" }, items.Select(i => i.Message));
            Assert.Equal(new[] { log4net.Core.Level.Trace, log4net.Core.Level.Notice, log4net.Core.Level.Error, log4net.Core.Level.Fatal }.Select(l => l.Value), items.Select(i => i.Level));
            Assert.Same(error, items[2].Exception);
            Assert.All(items, i => Assert.Same(this, i.Loggable.Sender));
            Assert.All(items, i => Assert.Equal("t", i.Loggable.Target));
        }

        [Fact]
        public void ModuleRegistersOnlyMissingServices()
        {
            var validation = new AnnotationValidationFactory();
            _Container.RegisterInstance<IEventAggregator>(new EventAggregator());
            _Container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
            _Container.RegisterInstance<IValidationFactory>(validation);

            ServiceLocator.Current.GetInstance<InfrastructureModule>().Initialize();

            Assert.Same(validation, _Container.Resolve<IValidationFactory>());
            Assert.IsType<ApplicationClassCache>(_Container.Resolve<IClassCache>());
            Assert.IsType<Log4NetService>(_Container.Resolve<ILoggingService>());
            Assert.Same(_Container.Resolve<ILoggingService>(), _Container.Resolve<ILoggingService>());
        }

        [Fact]
        public void SettingsKeepTheMostRecentFilesUpToMax()
        {
            var level = ConfigurationUserLevel.PerUserRoamingAndLocal;
            var path = ConfigurationManager.OpenExeConfiguration(level).FilePath;
            Func<ApplicationConfiguration<CurrentApplicationSettings>> open = () => new ApplicationConfiguration<CurrentApplicationSettings>(
                level, CurrentApplicationSettings.SectionGroupName, CurrentApplicationSettings.SectionName);
            Func<CurrentApplicationSettings, string[]> files = s => s.RecentFiles.Cast<RecentFileElement>().Select(e => e.Path).ToArray();
            File.Delete(path);
            try
            {
                var configuration = open();
                var settings = configuration.Settings;
                foreach (var file in new[] { "a", "b", "c", "a" })
                    settings.CurrentFile = file;
                Assert.Equal(new[] { "b", "c", "a" }, files(settings));

                settings.MaxRecentFiles = 2;
                settings.MaxRecentFiles = 0;
                settings.CurrentFile = "d";
                configuration.Save();

                settings = open().Settings;
                Assert.Equal(2, settings.MaxRecentFiles);
                Assert.Equal("d", settings.CurrentFile);
                Assert.Equal(new[] { "a", "d" }, files(settings));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
