/*
 * Marker attribute; an element property whose attributes include one reports Serializable as
 * false.
 */
using System;

namespace Inject.Models.Designer
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class PropertyAttribute : Attribute 
    {
        public PropertyAttribute() { } 
    }
}
