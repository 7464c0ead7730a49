using System.Xml.Serialization;
using System;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
  public class Provider : Element<Provider>, IProvider
  {
    #region Fields
    //--------------------------------------------------------------------
    // Private
    //--------------------------------------------------------------------
    private readonly ConnectionCollection _Connections;
    #endregion

    #region Properties
    [XmlAttribute]
    public string RefId { get; set; }
    [XmlAttribute]
    public string Invariant { get; set; }
    public ConnectionCollection Connections => _Connections;
    [XmlIgnore]
    public Application Application { get; set; }
    /// <summary>
    /// XmlIgnore has no effect on a private field; it is never serialized either way.
    /// </summary>
    [XmlIgnore]
    readonly Lazy<IProviderServiceFactory> _ServiceFactory;
    public IProviderServiceFactory ServiceFactory => _ServiceFactory.Value;
    #endregion
    
    //--------------------------------------------------------------------
    // Construction
    //--------------------------------------------------------------------

    //
    // Public
    // --------------------------------------------------------------------

    protected Provider(Provider original)
      : base(original)
    {
      RefId = original.RefId;
      Invariant = original.Invariant;
      _Connections = new ConnectionCollection(this, original.Connections);
      // Clones share the original's lazy factory, so the service factory is created at most once
      // for the whole family of copies.
      _ServiceFactory = original._ServiceFactory;
    }

    public Provider()
    {
      _Connections = new ConnectionCollection(this);
      // Created on first use, so building a provider runs no factory lookup until it is needed.
      _ServiceFactory = new Lazy<IProviderServiceFactory>(() => ProviderServiceFactoryFactory.Create(this));
    }

    //--------------------------------------------------------------------
    // Overrides
    //--------------------------------------------------------------------
    protected override Provider DoClone()
    {
      return new Provider(this);
    }

    #region IProvider
    public IApplication GetApplication()
    {
      return Application;
    }

    public IProviderServiceFactory GetServiceFactory()
    {
      return ServiceFactory;
    }

    #endregion


  }
}
