/*
 * List control template with no members of its own; it only supplies typed cloning.
 */
using System;
using Inject.Models.Designer.Controls;
namespace Inject.Models.Designer.Template
{
    public class ListTemplate : ControlTemplate, ITemplateComponent<ListTemplate>, Framework.ICloneable<ListTemplate>
    {
        public ListTemplate() { }
        public ListTemplate(ListTemplate original) : base(original) { }
        /// <summary>
        /// Clone and DoClone both copy through the copy constructor, so a clone stays a
        /// ListTemplate.
        /// </summary>
        public new ListTemplate Clone()
        {
            return new ListTemplate(this);
        }
        protected override ControlTemplate DoClone()
        {
            return new ListTemplate(this);
        }
    }
}
