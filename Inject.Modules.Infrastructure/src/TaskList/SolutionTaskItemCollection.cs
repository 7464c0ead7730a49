/*
 * Holds the child task items of one owner and sets each inserted item's Parent to that owner,
 * which keeps the tree's parent links consistent.
 */
using Framework.Collections;
using System.Xml.Serialization;
namespace Inject.Modules.Infrastructure.TaskList
{
    public class SolutionTaskItemCollection
        : ObservableList<ISolutionTaskItem>
    {
        #region Constructors

        /// <summary>
        /// The owner given here is fixed for the life of the collection, because the field is
        /// readonly.
        /// </summary>
        public SolutionTaskItemCollection(ISolutionTaskItem parent)
        {
            _Parent = parent;
        }

        #endregion

        #region Fields

        private readonly ISolutionTaskItem _Parent;

        #endregion

        #region Properties

        [XmlIgnore()]
        protected ISolutionTaskItem Parent
        {
            get { return _Parent; }
        }

        #endregion

        #region Member

        /// <summary>
        /// The base insert runs first, then the item's Parent is set to the owner; for example,
        /// adding a child to a group's Children makes that group its Parent.
        /// </summary>
        protected override void InsertItem(int index, ISolutionTaskItem item)
        {
            base.InsertItem(index, item);
            item.Parent = Parent;
        }

        #endregion


    }
}
