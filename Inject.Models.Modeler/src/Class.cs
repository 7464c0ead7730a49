/*
 * Models tables that belong to a classifier. Each table holds its own rows and points to an axis
 * through a stored Guid, which is resolved through the owning classifier's model. Tables can be
 * cloned, reordered within their classifier's Tables list, and asked for a key set made of the
 * classifier's key properties plus the axis. TableCollection sets the owner back-reference when a
 * table is inserted.
 */
using System;
using System.Data;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Xml.Serialization;
using Framework;
using Framework.Linq;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Common shape for model entities that can be classified, exposing their model, their kind and
    /// the Guids that identify them.
    /// </summary>
    public interface IModelClassifier : IModelElement
    {
        Model Model { get; }
        EntityType EntityType { get; }
        Guid[] GetKeys();
    }

    public class Table : Member<Table>, IModelClassifier, IMovable
    {
        public EntityType EntityType
        {
            get { return EntityType.Table; }
        }
        /// <summary>
        /// Created in each constructor with this table as owner and never replaced afterwards.
        /// </summary>
        private readonly RowCollection _Rows;
        public Guid AxisUid { get; set; }

        /// <summary>
        /// Gets or sets the default data type.
        /// </summary>
        /// <value>The default type of the data.</value>
        public DataType DefaultDataType { get; set; }
        public FormatStyle DefaultFormat { get; set; }

        public RowCollection Rows
        {
            get
            {
                return _Rows;
            }
        }
        /// <summary>
        /// Not serialized, so a deserialized table has no owner until it is inserted into a
        /// TableCollection.
        /// </summary>
        [XmlIgnore]
        public Classifier Classifier { get; set; } 
        /// <summary>
        /// Only AxisUid is serialized; the axis object is looked up by that Guid on each read.
        /// </summary>
        [XmlIgnore]
        public Axis Axis
        {
            get
            {
                // Without an owning classifier there is no model to search, so the axis resolves
                // to null.
                if (Classifier == null) 
                    return null;
                return Classifier.Model.Find<Axis>(AxisUid);
            }
            set
            {
                // Setting the axis that is already referenced leaves AxisUid untouched.
                if (AxisUid == value.Uid) return;
                AxisUid = value.Uid;
            }
        }
        [XmlIgnore]
        public Model Model
        {
            get { return Classifier.Model; }
        }

        public Table()
        {
            _Rows = new RowCollection(this);
        }
        /// <summary>
        /// Copies the rows into a new RowCollection owned by the clone, along with the axis link
        /// and defaults; Classifier is not assigned here, so the clone stays unowned until
        /// inserted.
        /// </summary>
        public Table(Table original) : base(original)
        {
            _Rows = new RowCollection(this, original.Rows);
            AxisUid = original.AxisUid;
            DefaultDataType = original.DefaultDataType;
            DefaultFormat = original.DefaultFormat;
        }


        /// <summary>
        /// Builds the key list from the classifier's properties marked IsKey, in their order, and
        /// appends AxisUid last; for example, two key properties give a three-element array ending
        /// with the axis Guid.
        /// </summary>
        public Guid[] GetKeys()
        {
            var keys = new System.Collections.Generic.List<Guid>();
            keys.AddRange(
                Classifier.Properties
                .Where(p => p.IsKey)
                .Select(p => p.Uid));
            keys.Add(AxisUid);
            return keys.ToArray();
        }

        /// <summary>
        /// Moves this table by the specified increment.
        /// </summary>
        public void Move(int increment)
        {
            // Reorders this table inside its classifier's Tables list; CanMove gives the bounds
            // check for the target index.
            var tables = Classifier.Tables;
            var index = tables.IndexOf(this);
            tables.Move(index, index + increment);
        }
        /// <summary>
        /// Determines whether this table can be moved by the specified increment.
        /// </summary>
        public bool CanMove(int increment)
        {
            var tables = Classifier.Tables;
            // For example, with 3 tables and this one at index 2, increment +1 gives 3, which is
            // not below Count, so the move is refused; at index 0 with increment -1 the result -1
            // is also refused.
            if (increment < 0)
                return tables.IndexOf(this) + increment >= 0;
            return tables.IndexOf(this) + increment < tables.Count;
        }
        /// <summary>
        /// Clones this table.
        /// </summary>
        protected override Table DoClone()
        {
            return new Table(this);
        }
    }

    public class TableCollection : ElementCollection<Classifier, Table>
    {
        public TableCollection(Classifier parent)
            : base(parent)
        {

        }
        public TableCollection(Classifier parent, TableCollection original)
            : base(parent, original)
        {

        }

        /// <summary>
        /// Detaches the table from its previous classifier before re-pointing it, so a table is not
        /// left listed under two classifiers; Remove relies on the old Classifier value, which is
        /// why it runs first.
        /// </summary>
        protected override void InsertItem(Classifier parent, Table item)
        {
            if (item.Classifier != null)
                item.Classifier.Tables.Remove(item);
            item.Classifier = parent;
        }

    }
}
