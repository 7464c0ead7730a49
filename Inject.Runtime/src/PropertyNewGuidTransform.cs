/*
 * Transform that sets the target property of every item passed to Next to a newly generated Guid,
 * so each item gets its own value.
 */
using System;
using Inject.Models.Modeler;
using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    public class PropertyNewGuidTransform : PropertyTransform
    {
        public PropertyNewGuidTransform(string label, int priority, Property property) : base(property, label, priority)
        {
        }

        protected override void Next(IItem item)
        {
            item[Target.Uid] = Guid.NewGuid();
        }
    }
}
