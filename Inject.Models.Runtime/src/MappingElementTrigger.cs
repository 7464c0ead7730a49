/*
 * Stores one configured trigger for a mapping: a factory referenced by UID, a priority and named
 * arguments. The factory is resolved lazily from FactoryUid on first use. It then supplies
 * templates and live Trigger instances through the Template property and Create. During XML
 * reading, the QualifiedName setter turns an older type-name value into FactoryUid. Arguments are
 * seeded from the factory or from the original, padded by UpdateArguments, and read and written
 * through typed accessors.
 */
using Framework;
using Framework.Application.Data;
using Framework.Collections;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
  /// <summary>
  /// These XmlInclude entries let XmlSerializer accept the listed derived types where this base
  /// type is declared.
  /// </summary>
  [XmlInclude(typeof(DataEntityMappingTrigger))]
  [XmlInclude(typeof(DataPropertyDefaultTrigger))]
  [XmlInclude(typeof(DataPropertyMappingTrigger))]
  [XmlInclude(typeof(DataSourceMappingTrigger))]
  [XmlInclude(typeof(DataEntityFilter))]
  public class MappingElementTrigger<TTarget, TMapping> : Element<MappingElementTrigger<TTarget, TMapping>> where TTarget : class, IDataElement where TMapping : IMappingElement
  {
    private readonly StringKeyValueCollection<Object> _Arguments;
    /// <summary>
    /// Filled by Create() on the first read of Factory. Each constructor builds its own Lazy, so
    /// copies resolve their factory independently.
    /// </summary>
    private readonly Lazy<ITriggerFactory<TTarget, TMapping>> _Factory;
      
    /// <summary>
    /// Holds a type-name value that the setter could not turn into a FactoryUid, so that it can be
    /// written back out.
    /// </summary>
    private string _QualifiedName;
    public int Priority { get; set; }
    public StringKeyValueCollection<Object> Arguments {
      get { return _Arguments; }
    }
    [XmlIgnore]
    public ITriggerFactory<TTarget, TMapping> Factory {
      get { return _Factory.Value; }
    }
    public string FactoryUid {
      get;
      set;
    }

    [XmlElement("Factory")]
    public string QualifiedName
    {
      get { 
        // Reading this forces factory resolution. With an empty FactoryUid, that resolution throws
        // InvalidOperationException from Create().
        return Factory != null? Factory.GetType().AssemblyQualifiedName : _QualifiedName; 
    }
      set { 
        // When the value is empty or FactoryUid is already set, the setter changes nothing, not
        // even _QualifiedName.
        try
        {
          // Factory is now stored as UID.
          if(!string.IsNullOrEmpty(value) && string.IsNullOrEmpty(FactoryUid))
          {
            // Type.GetType returns null for an unknown name. A null, abstract or incompatible type
            // keeps the raw string instead of a UID.
            Type factoryType = Type.GetType(value);
            if (factoryType == null || factoryType.IsAbstract || !typeof(ITriggerFactory<TTarget, TMapping>).IsAssignableFrom(factoryType))
            {
              _QualifiedName = value;
              return;
            }
            // A valid type is instantiated through Activator.CreateInstance only to read its Uid.
            // The instance itself is then dropped.
            var factory = Activator.CreateInstance(factoryType) as ITriggerFactory<TTarget, TMapping>;
            FactoryUid = factory.Uid;
          }
        }
        catch
        {
          // Any failure, such as a constructor that throws, falls back to keeping the raw string.
          _QualifiedName = value; 
        }
      }
    }
    [XmlIgnore]
    public MappingElement<TMapping> Element { get; set; }
    [XmlIgnore]
    public IMappingElementTriggerTemplate<TTarget, TMapping> Template
    {
      get
      {
        // Builds a new template on every read; nothing is cached.
        return Factory.Create(this);
      }
    }
    protected MappingElementTrigger(MappingElementTrigger<TTarget, TMapping> original)
    {
      FactoryUid = original.FactoryUid;
      Priority = original.Priority;
      // The clone gets its own lazy factory and a new arguments collection built from the
      // original's. It starts with no Element.
      _Factory = new Lazy<ITriggerFactory<TTarget, TMapping>>(() => Create());
      _Arguments = new StringKeyValueCollection<Object>(original.Arguments);
    }
    public MappingElementTrigger(ITriggerFactory<TTarget, TMapping> factory)
    {
      FactoryUid = factory.Uid;
      // Priority and argument names are taken from the factory once, at construction.
      Priority = factory.Priority;
      _Factory = new Lazy<ITriggerFactory<TTarget, TMapping>>(() => Create());
      _Arguments = new StringKeyValueCollection<object>(factory.Arguments);
    }
    public MappingElementTrigger()
    {
      _Factory = new Lazy<ITriggerFactory<TTarget, TMapping>>(() => Create());
      _Arguments = new StringKeyValueCollection<object>();
    }
    private ITriggerFactory<TTarget, TMapping> Create()
    {
      // TriggerFactoryFactory maps the UID to a factory instance. An empty UID, as left by the
      // parameterless constructor when FactoryUid is never set, throws instead.
      if (!string.IsNullOrEmpty(FactoryUid))
      {
        return TriggerFactoryFactory.Create<TTarget, TMapping>(FactoryUid);
      }
      throw new InvalidOperationException(Properties.Resources.InvalidTriggerFactoryDefinition);
    }
    public void UpdateArguments()
    {
      // Adds a null entry for each factory argument name that is not yet present. Existing values,
      // and keys the factory does not declare, are left as they are.
      foreach (string a in Factory.Arguments.Where(a => !Arguments.ContainsKey(a)))
      {
        Arguments[a] = null;
      }
    }
    public Trigger<TTarget> Create(TTarget element, TMapping mapping)
    {
      return Factory.Create(this, element, mapping);
    }
    public TValue GetArgument<TValue>(string key)
    {
      // Null entries, such as those added by UpdateArguments, read back as default(TValue), for
      // example 0 for int.
      object c = Arguments[key];
      if (c == null)
      {
        return default(TValue);
      }
      // This is a direct cast, so a boxed value must match TValue exactly or InvalidCastException
      // is thrown. For example, a boxed int read as long fails.
      return (TValue)c;
    }
    public void SetArgument<TValue>(string key, TValue value)
    {
      Arguments[key] = value;
    }
    protected override MappingElementTrigger<TTarget, TMapping> DoClone()
    {
      return new MappingElementTrigger<TTarget, TMapping>(this);
    }
  }
}
