using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CommonServiceLocator;
using Eety.Tests.Application;
using Framework;
using Framework.Application.Infrastructure;
using Framework.Events;
using Framework.Integration;
using Framework.Modularity;
using Framework.Navigation;
using Framework.Presentation;
using Framework.Validation;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Xunit;

namespace Eety.Tests.Presentation
{
    public class PresentationTests : IDisposable
    {
        private readonly IEventAggregator _Events = new EventAggregator();

        public PresentationTests()
        {
            var singletons = new SingletonContainer();
            singletons.TryResolve<PeopleContext>();
            var container = new UnityContainer();
            container.RegisterInstance(_Events);
            container.RegisterInstance<ISingletonContainer>(singletons);
            container.RegisterType<IValidationFactory, AnnotationValidationFactory>();
            container.RegisterType<IUnitOfWork, PeopleUnitOfWork>();
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
        }

        public void Dispose()
        {
            ServiceLocator.SetLocatorProvider(null);
        }

        private class Node : TreeViewItemModel<Person>, ILazyLoadingNode
        {
            public Node(ITreeViewItemModel parent) : base(new Person(), parent) { }
            public bool LoadDummy { get { return true; } }
            public bool LoadChildren() { InsertChild(new Node(this)); InsertChild(new Node(this)); return true; }
        }

        private class Observer : ViewRequestObserver<string>
        {
            private readonly IRegionViewMap<string> _Map;
            public Observer(IEventAggregator events, IRegionViewMap<string> map) : base(events) { _Map = map; }
            protected override IRegionViewMap<string> ViewMap { get { return _Map; } }
        }

        private class View : IView { public object DataContext { get; set; } }

        private class Part : IDisposable { public bool Disposed; public void Dispose() { Disposed = true; } }

        private class Steps : Module
        {
            public readonly List<string> Done = new List<string>();
            public Steps() : base(null, null) { }
            protected override void RegisterViewsAndServices() { Done.Add("services"); }
            protected override void RegisterViewsWithRegions() { Done.Add("regions"); }
        }

        [Fact]
        public void ItemCommitsWhenDirtyAndValidatedAndCancelRestores()
        {
            var person = new Person { Name = "a" };
            var model = new ItemViewModel<Person>(person);
            Person committed = null, cancelled = null;
            _Events.GetEvent<CommitEvent<Person>>().Subscribe(p => committed = p, ThreadOption.PublisherThread, true, null);
            _Events.GetEvent<CancelEvent<Person>>().Subscribe(p => cancelled = p, ThreadOption.PublisherThread, true, null);

            model.Dirty = true;
            Assert.False(model.CommitCommand.CanExecute(null));
            Assert.Equal(string.Empty, ((IDataErrorInfo)model)["Name"]);
            Assert.True(model.CommitCommand.CanExecute(null));
            model.CommitCommand.Execute(null);
            Assert.Same(person, committed);

            person.Name = "b";
            model.CancelCommand.Execute(null);
            Assert.Equal("a", person.Name);
            Assert.Same(person, cancelled);
            Assert.False(model.CommitCommand.CanExecute(null));
        }

        public class Contact
        {
            [System.ComponentModel.DataAnnotations.Required]
            public string First { get; set; }

            [System.ComponentModel.DataAnnotations.Required]
            public string Second { get; set; }
        }

        [Fact]
        public void ItemDoesNotCommitWhileAnEarlierValidatedPropertyStaysInvalid()
        {
            var model = new ItemViewModel<Contact>(new Contact { Second = "b" });

            model.Dirty = true;
            Assert.NotEqual(string.Empty, ((IDataErrorInfo)model)["First"]);
            Assert.Equal(string.Empty, ((IDataErrorInfo)model)["Second"]);
            Assert.False(model.CommitCommand.CanExecute(null));
        }

        [Fact]
        public void LazyNodeLoadsOnExpandAndExpandingOpensAncestors()
        {
            var root = new Node(null);
            Assert.IsNotType<Node>(root.Children.Single());

            root.Expanded = true;
            var child = (Node)root.Children[0];
            Assert.Equal(2, root.Children.Count);
            Assert.True(child.Selected);
            Assert.Equal(2, child.Children.OfType<Node>().Count());

            ((Node)child.Children[1]).Expanded = true;
            Assert.True(child.Expanded);

            root.MoveChild(child, 1);
            Assert.Same(child, root.Children[1]);
            root.MoveChild(child, 1);
            Assert.Same(child, root.Children[1]);
        }

        [Fact]
        public void ViewRequestsShowAndCloseMappedViews()
        {
            var calls = new List<string>();
            var observer = new Observer(_Events, Fake<IRegionViewMap<string>>.Of(n => { calls.Add(n); return n == "RemoveAllViews" ? null : (object)true; }));
            var requests = _Events.GetEvent<ViewRequestEvent<string>>();

            requests.Publish(new ViewRequest<string>("a", null, ViewRequestType.Show));
            requests.Publish(new ViewRequest<string>("a", null, ViewRequestType.Close));
            requests.Publish(new ViewRequest<string>(null, null, ViewRequestType.Close));
            Assert.True(observer.AddToMap("b", null, true));

            Assert.Equal(new[] { "RequestView", "RemoveView", "RemoveAllViews", "AddToMap", "RequestView" }, calls);
        }

        [Fact]
        public void RefreshRunsAtOnceOrOncePendingAndDisposeUnsubscribes()
        {
            int runs = 0;
            var deferred = new AutoRefreshObserver(() => runs++, p => p != null, false);
            RefreshRequestEvent.RaiseEvent(null);
            Assert.False(deferred.AutoRefresh);
            RefreshRequestEvent.RaiseEvent(1);
            RefreshRequestEvent.RaiseEvent(2);
            Assert.Equal(0, runs);
            deferred.Refresh();
            deferred.Refresh();
            Assert.Equal(1, runs);

            new AutoRefreshObserver(() => runs++, null, true);
            var subscription = new RefreshRequestEventSubscription(_Events);
            subscription.Subscribe(p => runs += 10);
            subscription.Dispose();
            Assert.True(subscription.CanSubscribe);
            RefreshRequestEvent.RaiseEvent(3);
            Assert.Equal(2, runs);
        }

        [Fact]
        public void PublishedViewModelBecomesTheViewsDataContext()
        {
            var view = new View();
            new DataContextObserver<View>(_Events, view);
            var model = new ViewModel();

            _Events.GetEvent<DataContextEvent<View>>().Publish(model);
            _Events.GetEvent<DataContextEvent<View>>().Publish(null);

            Assert.Same(model, view.DataContext);
        }

        [Fact]
        public void RegionViewRebuildsContentUnlessKeptAlive()
        {
            var fresh = new RegionView("r", "v", () => new Part(), null, false, false);
            var first = (Part)fresh.Content;
            Assert.NotSame(first, fresh.Content);
            Assert.True(first.Disposed);

            var kept = new RegionView("r", "v", () => new Part(), null, true, false);
            Assert.Same(kept.Content, kept.Content);
        }

        [Fact]
        public void ModuleRegistersServicesBeforeRegions()
        {
            var module = new Steps();
            module.Initialize();
            Assert.Equal(new[] { "services", "regions" }, module.Done);
        }
    }
}
