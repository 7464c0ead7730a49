using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
    public class Localization : Element<Localization>
    {

        //
        // Public
        // --------------------------------------------------------------------
        public Localization() { _Elements = new ElementLocaleCollection(this); }

        //
        // Protected
        // --------------------------------------------------------------------
        protected Localization(Localization original)
            : base(original)
        {
            // Locale entries are copied into a new collection owned by this clone.
            Language = original.Language;
            _Elements = new ElementLocaleCollection(this, original.Elements);
        }

        protected override Localization DoClone()
        {
            return new Localization(this);
        }

        //-------------------------------------------------------------
        // Fields
        //-------------------------------------------------------------
        private readonly ElementLocaleCollection _Elements;

        #region Properties
        [XmlAttribute] public string Language { get; set; }
        #endregion

        #region Properties
        public ElementLocaleCollection Elements
        {
            get { return _Elements; }
        }
        #endregion

        /// <summary>
        /// Not serialized; set when the localization is added to an application.
        /// </summary>
        [XmlIgnore]
        public Application Application { get; set; }


    }
}
