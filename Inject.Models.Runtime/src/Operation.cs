/*
 * The base serializable operation that belongs to a Phase. The XmlInclude list names the derived
 * operation and trigger types that XmlSerializer may meet, and subclasses override DoClone to keep
 * their own type.
 */
using Framework;
using Inject.Models.Modeler;
using System.ComponentModel.Composition;
using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
  [XmlInclude(typeof(ClassifierPhaseOperation))]
  [XmlInclude(typeof(PropertyPhaseOperation))]
  [XmlInclude(typeof(DataEntityPhaseTrigger))]
  [XmlInclude(typeof(DataPropertyPhaseTrigger))]
  [XmlInclude(typeof(DataSourcePhaseTrigger))]
  public class Operation : WorkflowElement<Operation>
  {
    /// <summary>
    /// This back-reference is excluded from XML, so deserialization does not restore it.
    /// </summary>
    [XmlIgnore]
    public Phase Phase {
      get;
      set;
    }
    protected Operation(Operation original) : base(original)
    {
    }
    public Operation()
    {
    }
    protected override Operation DoClone()
    {
      return new Operation(this);
    }
  }
}
