using System;
using System.Data;
using System.Linq;
using Framework;
using Framework.Application.Data;
using Framework.Integration;
using Framework.Integration.InMemory;
using Xunit;

namespace Eety.Tests.Application
{
    public class InMemoryTests
    {
        [Fact]
        public void RepositoryChangesLastAcrossUnitsOfWorkOnceCommitted()
        {
            var container = new SingletonContainer();
            Assert.True(container.TryResolve<PeopleContext>());
            var person = new Person { Name = "a" };

            using (var uow = new PeopleUnitOfWork(container))
            {
                var repository = new Repository<Person>(uow);
                repository.Save(person);
                Assert.DoesNotContain(person, repository.Select());
                uow.Commit();
            }

            using (var uow = new PeopleUnitOfWork(container))
            {
                var repository = new Repository<Person>(uow);
                Assert.True(uow.Persistent(person));
                person.Name = "b";
                repository.Restore(person);
                Assert.Equal("a", person.Name);

                repository.Delete(person);
                Assert.Contains(person, repository.Select());
                uow.Commit();
                Assert.DoesNotContain(person, repository.Select());
            }
        }

        [Fact]
        public void ContextMadeOnDemandEndsWithItsLastUnitOfWork()
        {
            var container = new SingletonContainer();
            var first = new PeopleUnitOfWork(container);
            using (new PeopleUnitOfWork(container))
                first.Dispose();
            Assert.Empty(container);
        }

        [Fact]
        public void ContextTracksTheRootAndTheItemsOfItsListMembers()
        {
            var pet = new Pet();
            var root = new Person();
            root.Pets.Add(pet);

            var context = new CompositeObjectContext<Person>(root);

            Assert.Equal(new[] { root }, context.GetObjectSet<Person>());
            Assert.Equal(new[] { pet }, context.GetObjectSet<Pet>());
        }

        [Fact]
        public void AddedShowAfterAcceptAndDeletedUntilThen()
        {
            var set = new InMemoryObjectSet<Person>(null);
            Person a = new Person(), b = new Person();
            set.Attach(a);
            set.AddObject(b);
            Assert.Equal(new[] { a }, set);

            set.DeleteObject(a);
            Assert.Equal(new[] { a }, set);

            set.AcceptChanges();
            Assert.Equal(new[] { b }, set.ToArray());
            Assert.False(set.TryGetEntityState(a, out _));
        }

        [Fact]
        public void ItemKeysWithTheSameJoinedTextStayDistinct()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            var set = new ItemSet(Guid.NewGuid(), new[] { a, b });
            IItem first = set.Create(), second = set.Create();
            first[a] = "p-q";
            first[b] = "r";
            second[a] = "p";
            second[b] = "q-r";

            Assert.False(first.Key.Equals(second.Key));
            Assert.True(set.Insert(first));
            Assert.True(set.Insert(second));
        }

        [Fact]
        public void DiscardChangesUndoesPropertyAndListEdits()
        {
            var set = new InMemoryObjectSet<Person>(null);
            var person = new Person { Name = "a" };
            set.Attach(person);

            person.Name = "b";
            person.Pets.Add(new Pet());
            set.TryGetEntityState(person, out var state);
            Assert.Equal(EntityState.Modified, state);

            set.DiscardChanges(person);
            set.TryGetEntityState(person, out state);
            Assert.Equal("a", person.Name);
            Assert.Empty(person.Pets);
            Assert.Equal(EntityState.Unchanged, state);

            // Discarding goes back to the last accepted value.
            person.Name = "c";
            set.AcceptChanges();
            person.Name = "d";
            set.DiscardChanges(person);
            Assert.Equal("c", person.Name);
        }

        [Fact]
        public void AReplacingMergeStoresTheIncomingItem()
        {
            Guid key = Guid.NewGuid(), value = Guid.NewGuid();
            var set = new ItemSet(Guid.NewGuid(), new[] { key });
            IItem stored = set.Create(), incoming = set.Create();
            stored[key] = incoming[key] = 1;
            stored[value] = "old";
            incoming[value] = "new";
            set.Add(stored, ContextAggregation.Intersection, ContextConflict.Replace);

            set.Add(incoming, ContextAggregation.Intersection, ContextConflict.Replace);

            Assert.Equal("new", set.Single(incoming.Key)[value]);
        }
    }
}
