/*
 * An ordered, indexable list of wizard pages with add, insert, remove by item or by index, clear
 * and a count.
 */
using System.Collections.Generic;
using System.Windows;

namespace Framework.Presentation
{
    public interface IWizardPageItemCollection : IEnumerable<IWizardPageItem>
    {
        void Add(IWizardPageItem item);
        void Insert(int index, IWizardPageItem item);
        bool Remove(IWizardPageItem item);
        void RemoveAt(int index);

        IWizardPageItem this[int index] { get; }

        void Clear();
        int Count { get; }
    }
}
