/*
 * Abstract base for editable tree items that each wrap one workflow phase. The item type must be a
 * Phase with a parameterless constructor. Its context menu adds a Rename entry, bound to
 * RenameCommand, before the base class adds its own entries.
 */
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Events;
using Framework.Presentation;
using Framework.Interactivity;
using Framework.Events;
using Framework.Application.Infrastructure;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure.Presentation;
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Infrastructure.Integration;

namespace Inject.Modules.Compiler.Presentation
{
    public abstract class PhaseViewModel<T> : ApplicationTreeViewItemModel<T>, IPhaseTreeViewItemModel where T : Phase, IElement<T>, new()
    {
        public override bool IsEditable { get { return true; } }

        /// <summary>
        /// Only the descriptor factory is passed on; the two other base slots are left null.
        /// </summary>
        protected PhaseViewModel(T item, ITreeViewItemModel parent, System.Func<IElementDescriptor<T>> descriptorFactory)
            : base(item, parent, null, null, descriptorFactory)
        {
        }

        protected override void BuildContextMenu()
        {
            _ContextMenu.Add(new CommandItem<object>("Rename", null, RenameCommand, () => this));

            base.BuildContextMenu();
        }
    }
}
