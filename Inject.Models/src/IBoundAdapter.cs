/*
 * IDimensionAttribute.CreateBoundAdapter returns this for an IBound; it makes Value and Actual
 * settable and adds First, Last and Values.
 */
using System.Collections;
using Framework.Application.Infrastructure;

namespace Inject.Models
{
    public interface IBoundAdapter : ITypeAdapter
    {
        object Actual { get; set; }

        object Value { get; set; }

        object First { get; }

        object Last { get; }

        IEnumerable Values { get; }
    }
}
