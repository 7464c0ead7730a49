using System.Xml.Serialization;
using Framework;
using Framework.Application;


namespace Inject.Models.Runtime
{
  /// <summary>
  /// Values are serialized; keep the numbers stable.
  /// </summary>
  public enum ModelStorage
  {
    Embedded = 0,
    Local = 1,
    Remote = 2
  }

}
