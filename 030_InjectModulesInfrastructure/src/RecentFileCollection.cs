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
    /// Recent files, most recent first.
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
        /// Puts the element first (moving it there if its path is listed), then keeps at most max
        /// entries.
        /// </summary>
        public void Add(RecentFileElement element, int max)
        {
            BaseRemove(element.Path);
            BaseAdd(0, element);
            Truncate(max);
        }

        public void Truncate(int max)
        {
            while (Count > max)
                BaseRemoveAt(Count - 1);
        }
    }
}
