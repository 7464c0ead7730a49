/*
 * Child collection of a ControlTemplate that moves each inserted template out of its previous
 * parent's Controls and gives it the new parent.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Inject.Models.Designer.Template
{
    public class ControlTemplateCollection : ElementCollection<ControlTemplate, ControlTemplate>
    {
        public ControlTemplateCollection(ControlTemplate parent)
            : base(parent) { }

        public ControlTemplateCollection(ControlTemplate parent, ControlTemplateCollection original)
            : base(parent, original) { }

        protected override void InsertItem(ControlTemplate parent, ControlTemplate item)
        {
            // Removing the item from its old parent first keeps a template from sitting in two
            // Controls collections at once.
            if (item.Parent != null)
                item.Parent.Controls.Remove(item);

            item.Parent = parent;
        }
    }
}
