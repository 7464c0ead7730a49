// Stand-in for Microsoft.Data.OData 5.x (not served here): the payload items the code reads.
using System;
using System.Collections.Generic;

namespace Microsoft.Data.OData
{
    public abstract class ODataItem
    {
    }

    public sealed class ODataEntry : ODataItem
    {
        public IEnumerable<ODataProperty> Properties { get; set; }
    }

    public sealed class ODataFeed : ODataItem
    {
        public Uri NextPageLink { get; set; }
    }

    public sealed class ODataProperty
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
