using System.Collections.ObjectModel;
using Framework;
using Framework.Integration.InMemory;

namespace Eety.Tests.Application
{
    public class Pet
    {
    }

    public class Person : ObservableObject
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; RaisePropertyChanged(() => Name); }
        }

        public ObservableCollection<Pet> Pets { get; } = new ObservableCollection<Pet>();
    }

    public class PeopleContext : CompositeObjectContext<Person>
    {
        public PeopleContext() : base(new Person { Name = "root" })
        {
        }
    }

    public class PeopleUnitOfWork : InMemoryUnitOfWork<PeopleContext>
    {
        public PeopleUnitOfWork(ISingletonContainer container) : base(container)
        {
        }
    }
}
