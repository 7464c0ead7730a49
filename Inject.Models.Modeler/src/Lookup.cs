/*
 * A Lookup attached to a Property names, by Uid only, a table classifier and two of its
 * properties: one to match on and one to output. The object getters resolve those Uids on each
 * read, walking from the owning Property up to its Model's classifiers. They return null until
 * Property is set.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Globalization;

namespace Inject.Models.Modeler
{
    public class Lookup : ModelElement<Lookup>
    {
        public Guid TableUid { get; set; }

        public Guid LookupUid { get; set; }

        public Guid OutputUid { get; set; }

        public String Language { get; set; }

        [XmlIgnore()]
        public Property Property { get; set; }

        [XmlIgnore()]
        public Classifier Table
        {
            get
            {
                // Throws if the owning Property has no Classifier or that classifier has no Model.
                // SingleOrDefault also throws when two classifiers share TableUid.
                if (Property != null)
                    return Property.Classifier.Model.Classifiers.SingleOrDefault(c => c.Uid == TableUid);
                return null;
            }
            set
            {
                if (TableUid != value.Uid) TableUid = value.Uid;
            }
        }

        [XmlIgnore()]
        public Property LookupProperty
        {
            get
            {
                // Each read re-runs the Table search before searching that table's properties.
                if (Table != null) return Table.Properties.SingleOrDefault(p => p.Uid == LookupUid);
                return null;
            }
            set
            {
                if (LookupUid != value.Uid) LookupUid = value.Uid;
            }
        }

        [XmlIgnore()]
        public Property OutputProperty
        {
            get
            {
                if (Table != null) return Table.Properties.SingleOrDefault(p => p.Uid == OutputUid);
                return null;
            }
            set
            {
                if (OutputUid != value.Uid) OutputUid = value.Uid;
            }
        }

        public Lookup()
        {
            // Defaults to the current culture's three-letter ISO language name, for example "eng"
            // under an English culture.
            Language = CultureInfo.CurrentCulture.ThreeLetterISOLanguageName;
        }

        public Lookup(Lookup original)
            : base(original)
        {
            Language = original.Language;
            TableUid = original.TableUid;
            OutputUid = original.OutputUid;
            LookupUid = original.LookupUid;
        }

        protected override Lookup DoClone()
        {
            return new Lookup(this);
        }

    }
}
