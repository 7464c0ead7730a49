/*
 * Templates of a Theme. Inserting a template moves it out of its previous theme's Templates, sets
 * its Theme to this collection's owner, and points its Content back at the template.
 */
using System.Collections.Generic;

namespace Inject.Models.Designer.Template
{
    public class TemplateCollection : ElementCollection<Theme, Template>
    {
        public TemplateCollection(Theme parent)
            : base(parent) { }

        public TemplateCollection(Theme parent, TemplateCollection original)
            : base(parent, original) { }


        /// <summary>
        /// Runs the base insertion first, then links Content back to its template; a non-null item
        /// must have non-null Content here.
        /// </summary>
        protected override void InsertItem(int index, Template item)
        {
            base.InsertItem(index, item);

            if (item != null)
            {
                item.Content.Template = item;
            }
        }

        protected override void InsertItem(Theme parent, Template item)
        {
            // Removing from the old theme first keeps a template in only one theme's Templates at
            // a time.
            if (item.Theme != null)
                item.Theme.Templates.Remove(item);

            item.Theme = parent;
        }
    }
}
