/*
 * Describes one kind of trigger: its trigger type, display name, icon, priority, argument names,
 * description, task flags and event. Derived classes supply these values through the protected
 * constructor. Uid is read on each access from ExportMetadata named Id on the concrete class.
 * Match tests the task flags against a mask.
 */
using Framework.Application.Data;
using Framework.Reflection;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace Inject.Models.Runtime
{
  /// <summary>
  /// Defines a trigger descriptor.
  /// </summary>
  public class TriggerFactory : ITriggerFactory
  {
    private readonly Type _Type;
    private readonly string _Name;
    private readonly string _Icon;
    private readonly int _Priority;
    private string[] _Arguments;
    private readonly string _Description;
    private readonly TriggerTask _Task;
    private readonly TriggerEvent _Event;
    public string Uid
    {
      get
      {
        // Computed by reflection on every read. Empty when the class has no Id metadata.
        return GetUid();
      }
    }
    public Type Type
    {
      get
      {
        return _Type;
      }
    }
    public string Name
    {
      get
      {
        return _Name;
      }
    }
    public string Icon
    {
      get
      {
        return _Icon;
      }
    }
    public int Priority
    {
      get
      {
        return _Priority;
      }
    }
    public string[] Arguments
    {
      get
      {
        return _Arguments;
      }
    }
    public string Description
    {
      get
      {
        return _Description;
      }
    }
    public TriggerTask Task
    {
      get
      {
        return _Task;
      }
    }
    public TriggerEvent Event
    {
      get
      {
        return _Event;
      }
    }
    /// <summary>
    /// Defaults to true; subclasses can override this flag and IsBlocking.
    /// </summary>
    public virtual bool Singleton
    {
      get
      {
        return true;
      }
    }
    public virtual bool IsBlocking
    {
      get
      {
        return false;
      }
    }
    protected TriggerFactory(Type type, string name, string icon, int priority, string[] arguments, string description, TriggerTask task, TriggerEvent evt)
    {
      _Type = type;
      _Name = name;
      _Icon = icon;
      _Priority = priority;
      _Arguments = arguments;
      _Description = description;
      _Task = task;
      _Event = evt;
    }
    public TriggerFactory()
    {
    }
    private string GetUid()
    {
      // SingleOrDefault throws if more than one Id entry is found. A missing entry or a null value
      // gives an empty string.
      ExportMetadataAttribute c = AttributeHelper.FindAll<ExportMetadataAttribute>(GetType(), true).SingleOrDefault(a => a.Name == "Id");
      if (c == null || c.Value == null)
      {
        return string.Empty;
      }
      return c.Value.ToString();
    }
    public bool Match(TriggerTask mask)
    {
      // Matches when Task holds all the mask bits or lies wholly inside the mask. For example,
      // Task 0b011 with mask 0b001 passes the first test, and Task 0b001 with mask 0b011 passes
      // the second. Task 0b101 with mask 0b011 gives 0b001 and fails both, while Task 0 always
      // matches.
      bool a = (Task & mask) == mask;
      if (!a)
      {
        a = (Task & mask) == Task;
      }
      return a;
    }
  }
}
