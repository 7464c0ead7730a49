/*
 * Wraps one DataProperty as a checkable line inside an EntityNode; the composite builder collects
 * the checked lines. Lines compare equal when their properties' hash codes match.
 */
using Inject.Models.Runtime;


namespace Inject.Models.Graphs
{
    public interface IPropertyLine
    {
        DataProperty Property { get; }
        bool IsChecked { get; set; }
    }

    public class PropertyLine : GraphElement<DataProperty>, IPropertyLine
    {
        private readonly EntityNode _Node;
        protected EntityNode Node { get { return _Node; } }
        public DataProperty Property { get { return this.Item; } }
        /// <summary>
        /// A plain auto-property: changing it raises no PropertyChanged. OnAddComposite reads it at
        /// the moment the command runs.
        /// </summary>
        public bool IsChecked { get; set; }
        
        public PropertyLine(EntityNode node, DataProperty property) : base(property)
        {
            _Node = node;
        }

        public override string ToString()
        {
            return Item.ToString();
        }

        public override bool Equals(object obj)
        {
            var item = obj as PropertyLine;
            if(item == null)
            {
                return false;
            }
            return this.Item.GetHashCode() == item.GetHashCode();
        }

        public override int GetHashCode()
        {
            return this.Item.GetHashCode();
        }
    }
}
