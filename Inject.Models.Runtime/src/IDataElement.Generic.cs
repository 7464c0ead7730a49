using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// A data element that copies itself as its own type.
    /// </summary>
    public interface IDataElement<T> : IDataElement, IElement<T>
    {
    }
}
