/*
 * Wraps a Reference for the property grid. From is picked from the owning association's source
 * classifier, while To is shown only as a read-only name. Setting From rebuilds Name from both
 * ends. SetAssociation attaches the reference to an association, which GetFromProperties then
 * reads.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Controls;

namespace Inject.Modules.Modeler.Integration
{
    [DisplayName("Reference")]
    public class ReferenceDescriptor : ElementDescriptor<Reference>, IPropertySelector
    {
        [Editor(typeof(FromPropertyComboBoxEditor), typeof(FromPropertyComboBoxEditor))]
        public Property From
        {
            get { return Item.From; }
            set
            {
                if (Item.From != value)
                {
                    Item.From = value;
                    Update();
                }
            }
        }

        public string To
        {
            // Null if the reference has no To property.
            get { return Item.To != null ? Item.To.Name : null; }
        }
        public ReferenceDescriptor(Reference association)
            : base(association)
        {
        }
        public ReferenceDescriptor()
            : this(new Reference())
        {
        }
        public void SetAssociation(Association association)
        {
            association.References.Add(Item);
        }
        /// <summary>
        /// Name becomes "From/To" when both ends exist, otherwise whichever name is present; with
        /// neither end set, Name is left unchanged.
        /// </summary>
        protected virtual void Update()
        {
            if (Item.From != null && Item.To != null)
            {
                Name = string.Format("{0}/{1}", Item.From.Name, Item.To.Name);
            }
            else if (Item.From != null)
            {
                Name = Item.From.Name;
            }
            else if (Item.To != null)
            {
                Name = Item.To.Name;
            }
        }

        public List<object> GetFromProperties()
        {
            // Reads Item.Association, so the reference must already belong to an association; each
            // call returns a new list.
            return new List<object>(Item.Association.From.Properties);
        }

        public List<object> GetToProperties()
        {
            // No To choices are offered: To is read-only, and this call always throws
            // NotSupportedException.
            throw new System.NotSupportedException();
        }

        public object Clone()
        {
            //Hack: No need to deep copy i think, just return a new one.
            return new ReferenceDescriptor(Item);
        }
    }
}
