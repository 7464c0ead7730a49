using System;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// Localized name and description for one element, found by its uid.
    /// </summary>
    public class ElementLocale : Element<ElementLocale>
    {
        #region Properties
        public Guid ElementUid { get; set; }
        #endregion
        

        //--------------------------------------------------------------------
        // Public
        //--------------------------------------------------------------------

        #region Properties
        [System.Xml.Serialization.XmlIgnore]
        public Localization Locale { get; set; }
        #endregion

        //
        // Construction
        // --------------------------------------------------------------------
        protected ElementLocale(ElementLocale original)
          : base(original)
        {
            // Name and Description are copied here by hand, beside what the base copy constructor
            // copies.
            ElementUid = original.ElementUid;
            Name = original.Name;
            Description = original.Description;
        }
        public ElementLocale() { }

        //
        // Protected
        // --------------------------------------------------------------------
        protected override ElementLocale DoClone()
        {
            return new ElementLocale(this);
        }
    }
    
    
}
