using System;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// A transform whatever its target.
    /// </summary>
    public interface ITransform : IDelegate, IEquatable<ITransform>
    {
    }
}
