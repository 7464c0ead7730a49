/*
 * Pairs a Guid key with an untyped value for default-value lists.
 */
using System;

namespace Inject.Models.Modeler
{
    public class PropertyValue
    {
        public Guid Key { get; set; }

        public Object Value { get; set; }
    }
}
