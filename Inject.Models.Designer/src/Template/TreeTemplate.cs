/*
 * Tree control template with no members of its own; it only supplies typed cloning.
 */
using System;
using Inject.Models.Designer.Controls;
namespace Inject.Models.Designer.Template
{
    public class TreeTemplate : ControlTemplate, ITemplateComponent<TreeTemplate>, Framework.ICloneable<TreeTemplate>
    {
        public TreeTemplate() { }
        public TreeTemplate(TreeTemplate original): base(original) { }
        /// <summary>
        /// Clone and DoClone both copy through the copy constructor, so a clone stays a
        /// TreeTemplate.
        /// </summary>
        public new TreeTemplate Clone()
        {
            return new TreeTemplate(this);
        }
        protected override ControlTemplate DoClone()
        {
            return new TreeTemplate(this);
        }
    }
}
