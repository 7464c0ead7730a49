using System;
using Inject.Models;

namespace Inject.Modules.Infrastructure.Integration
{
    public partial class ElementDescriptor<T>
    {
        public Guid Uid
        {
            get { return Item.Uid; }
        }

        public virtual string Name
        {
            get { return Item.Name; }
            set
            {
                if (Item.Name != value)
                {
                    Item.Name = value;
                    NotifyPropertyChanged(() => Name);
                }
            }
        }

        protected DateTime Revision
        {
            get { return Item.Revision; }
            set { Item.Revision = value; }
        }
    }
}
