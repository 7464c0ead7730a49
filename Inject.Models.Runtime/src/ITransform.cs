using Framework;
using Framework.Application;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Inject.Models;
using Inject.Models.Runtime;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// Represents an individual transform.
    /// </summary>
    public interface ITransform<TTarget> : ITransform, ILoggable
    {
        /// <summary>
        /// Adds this transform's steps to the graph for the given target type.
        /// </summary>
        void AddToGraph(TransformGraph<TTarget> graph);
    }

    

}
