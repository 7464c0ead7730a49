/*
 * A data definition for any IDataElement that reports it can neither create nor drop, and whose
 * Create and Drop return without doing anything. The element is only kept so subclasses can reach
 * it through Element.
 */
namespace Framework.Application.Data
{
    public class NotImplementedDataDefinition<T> : IDataDefinition where T : IDataElement
    {
        private readonly T _Element;

        protected T Element
        {
            get
            {
                return _Element;
            }
        }

        public NotImplementedDataDefinition(T element)
        {
            _Element = element;
        }

        public bool CanCreate
        {
            get
            {
                return false;
            }
        }

        public bool CanDrop
        {
            get
            {
                return false;
            }
        }

        public void Create()
        {
        }

        public void Drop()
        {
        }
    }
}
