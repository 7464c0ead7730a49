using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// Describes a transform plug-in whatever its target.
    /// </summary>
    public interface ITransformFactory : IDelegateFactory
    {
    }
}
