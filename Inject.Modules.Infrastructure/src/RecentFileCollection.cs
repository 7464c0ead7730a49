using System.Configuration;

namespace Framework.Application.Infrastructure
{
    /// <summary>
    /// One recent file, keyed by its path.
    /// </summary>
    public class RecentFileElement : ConfigurationElement
    {
        [ConfigurationProperty("Path", IsKey = true, IsRequired = true)]
        public string Path
        {
            get { return (string)base["Path"]; }
            set { base["Path"] = value; }
        }
    }

    /// <summary>
    /// Recent files, oldest first: the most recent is last.
    /// </summary>
    public class RecentFileCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new RecentFileElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((RecentFileElement)element).Path;
        }

        public RecentFileElement this[int index]
        {
            get { return (RecentFileElement)BaseGet(index); }
        }

        /// <summary>
        /// Puts the element last (moving it there if its path is listed), then keeps the max most
        /// recent entries.
        /// </summary>
        public void Add(RecentFileElement element, int max)
        {
            BaseRemove(element.Path);
            BaseAdd(element);
            Truncate(max);
        }

        public void Truncate(int max)
        {
            while (Count > max)
                BaseRemoveAt(0);
        }
    }
}
