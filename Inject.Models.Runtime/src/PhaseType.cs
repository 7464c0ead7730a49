using System.Xml.Serialization;
using Framework;
using Framework.Application;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// Describes the extraction, transformation or load phase of an activity.
    /// </summary>
    public enum PhaseType
    {
        /// <summary>
        /// Values start at 1, so a default zero is not a valid phase.
        /// </summary>
        Extract = 1,
        Transform = 2,
        Load = 3
    }


}
