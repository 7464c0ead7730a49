/*
 * Base tree item model for application elements. It passes the item, parent, child factory,
 * removal delegate and descriptor factory to its base, builds the context menu in the constructor,
 * supplies an empty menu strategy and an icon path taken from the item's runtime type, and exposes
 * the base Descriptor through the explicit interface.
 */
using System;

using Microsoft.Practices.Prism.Regions;

using Framework.Events;
using Framework.Integration;
using Framework.Presentation;
using Framework.Extensions;

using Inject.Models;
using Inject.Models.Runtime;

using Inject.Modules.Infrastructure;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Infrastructure.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
	public abstract class ApplicationTreeViewItemModel<T> : ElementDescriptorTreeViewItemModel<T>, IApplicationTreeViewItemModel<T>, IElementDescriptorTreeViewItemModel<T> where T : class, IElement<T>, new()
    {
        #region overrides

        /// <summary>
        /// Gets the strategy used to build the context menu.
        /// </summary>
        /// <value>The menu options.</value>
        protected override ContextMenuOption MenuOptions
        {
            // No menu entries at this level; the override is not sealed, so subclasses can replace
            // it.
            get { return ContextMenuOption.Empty; }
        }
        #endregion

        #region base overrides
        public override string IconPackUri
        {
            // Uses the runtime type name, not T: an item whose type is named X gives
            // "/Inject.Resources;component/Assets/Images/X_16x16.png".
            get { return "/Inject.Resources;component/Assets/Images/{0}_16x16.png".FormatWith(Item.GetType().Name); } 
        }
        #endregion

        #region constructor(s)
        protected ApplicationTreeViewItemModel(T item, ITreeViewItemModel parent, Func<T, TreeViewItemModel<T>, ITreeViewItemModel> factoryDelegate, Func<T, bool> removeDelegate, Func<IElementDescriptor<T>> descriptorFactory) : base(item, parent, factoryDelegate, removeDelegate, descriptorFactory)
        {
            BuildContextMenu();
        }
        #endregion

        #region inherited members [IElementDescriptorTreeViewItemModel<T>]
        /// <summary>
        /// Explicit implementation, so callers holding the interface get the same Descriptor the
        /// base class exposes.
        /// </summary>
        IElementDescriptor<T> IElementDescriptorTreeViewItemModel<T>.Descriptor
        {
            get { return Descriptor; }
        }
        #endregion
    }
}
