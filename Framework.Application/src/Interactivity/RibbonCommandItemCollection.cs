/*
 * Narrows add, insert and remove to RibbonCommandItem arguments. Remove discards the base result,
 * so removing a missing item goes unnoticed.
 */
using System.Collections.Generic;

namespace Framework.Interactivity
{
	public class RibbonCommandItemCollection : CommandItemCollection<object>
	{
		public void Add(RibbonCommandItem item)
		{
			base.Add(item);
		}

		public void Insert(int index, RibbonCommandItem item)
		{
			base.Insert(index, item);
		}

		public void Remove(RibbonCommandItem item)
		{
			base.Remove(item);
		}
	}
}
