/*
 * Form-level control template with no members of its own; it only supplies typed cloning.
 */
using System;
using Inject.Models.Designer.Controls;
namespace Inject.Models.Designer.Template
{
    public class FormTemplate : ControlTemplate, ITemplateComponent<FormTemplate>, Framework.ICloneable<FormTemplate>
    {
        public FormTemplate() { }
        public FormTemplate(FormTemplate original) : base(original) { }
        /// <summary>
        /// Clone and DoClone both copy through the copy constructor, so a clone stays a
        /// FormTemplate.
        /// </summary>
        public new FormTemplate Clone()
        {
            return new FormTemplate(this);
        }
        protected override ControlTemplate DoClone()
        {
            return new FormTemplate(this);
        }
    }
}
