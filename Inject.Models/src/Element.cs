/*
 * Base model element identified by a Guid that is created on first read; equality and hashing use
 * only that Guid. Element<T> adds typed cloning through DoClone, and its copy constructor carries
 * over Name and Description only.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Framework;

namespace Inject.Models
{
    public class Element : IElement
    {
        #region Fields
        private Guid _Uid;
        private DateTime _Creation;
        #endregion

        #region Properties
        [XmlAttribute]
        public Guid Uid
        {
            // Reading a Uid of Guid.Empty assigns a new Guid, so the element always reports a
            // non-empty id, and setting Empty produces a fresh one on the next read.
            get
            {
                if (_Uid == Guid.Empty)
                    _Uid = Guid.NewGuid();
                return _Uid;
            }
            set
            {
                if (_Uid != value)
                {
                    _Uid = value;
                }
            }
        }

        [XmlAttribute]
        public virtual String Name { get; set; }

        public String Description { get; set; }

        public DateTime Creation
        {
            // An unset Creation becomes the local time of its first read, not of construction.
            get
            {
                if (_Creation == default(DateTime))
                    _Creation = DateTime.Now;
                return _Creation;
            }
            set
            {
                if (_Creation != value)
                {
                    _Creation = value;
                }
            }
        }

        public DateTime Revision { get; set; }
        #endregion

        #region Override methods
        public override String ToString()
        {
            return Name;
        }

        /// <summary>
        /// Two elements are equal when their Uids match; reading Uid here may generate one.
        /// </summary>
        public override bool Equals(Object obj)
        {
            var element = obj as Element;
            if (element == null)
                return false;

            return Uid.Equals(element.Uid);
        }

        public override int GetHashCode()
        {
            return Uid.GetHashCode();
        }
        #endregion
    }

    public abstract class Element<T> : Element, IElement<T>, ICloneable<T> where T : IElement
    {
        #region Constructors
        /// <summary>
        /// Uid and Creation are not copied, so a copy gets its own Uid and is not Equal to the
        /// original.
        /// </summary>
        protected Element(Element original)
        {
            Name = original.Name;
            Description = original.Description;
        }

        public Element() { }
        #endregion

        #region Methods
        protected abstract T DoClone();
        #endregion

        #region ICloneable<T>
        public T Clone() { return DoClone(); }
        #endregion
    }
}
