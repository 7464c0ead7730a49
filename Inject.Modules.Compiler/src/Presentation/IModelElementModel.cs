using System;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Model element model interface.
    /// </summary>
    public interface IModelElementModel
    {
        /// <summary>
        /// Identifiers of the model element shown.
        /// </summary>
        Guid ModelUid { get; }
        Guid EntityUid { get; }
        Guid PropertyUid { get; }
    }
}
