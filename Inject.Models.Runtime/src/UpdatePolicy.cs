using System.Xml.Serialization;
using Framework;
using Framework.Application;


namespace Inject.Models.Runtime
{
  /// <summary>
  /// Describes the normalization policy in the case of duplicate matches encountered
  /// during the combine data enumeration.
  /// </summary>
  public enum UpdatePolicy
  {
    /// <summary>
    /// Values are serialized; renumbering breaks saved mappings.
    /// </summary>
    Union = 0,
    Except = 1,
    Intersect = 2,
    Truncate = 3
  }

}
