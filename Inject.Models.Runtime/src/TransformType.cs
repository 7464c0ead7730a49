using System.Xml.Serialization;
using Framework;
using Framework.Application;


namespace Inject.Models.Runtime
{
  /// <summary>
  /// Describes the level of a model a transform applies to.
  /// </summary>
  public enum TransformType
  {
    /// <summary>
    /// Values are serialized; keep the numbers stable.
    /// </summary>
    Model = 0,
    Class = 1,
    Property = 2,

    // Other names the runtime transform factories (045) export under.
    Classifier = Class,
    Auto = Class,
    Manual = Property,
    Valued = Property
  }

}
