namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;

    public class NotImplementedDataManipulation<T> : IDataManipulation where T : IDataSourceElement
    {
        private readonly T _Element;
        protected T Element
        {
            get { return _Element; }
        }

        /// <summary>
        /// The element is only stored and is not checked for null.
        /// </summary>
        public NotImplementedDataManipulation(T element)
        {
            _Element = element;
        }

        /// <summary>
        /// Returns false.
        /// </summary>
        public bool CanCreate
        {
            // Callers are expected to check this before calling Create, which has no effect here.
            get { return false; }
        }

        /// <summary>
        /// Returns false.
        /// </summary>
        public bool CanDelete
        {
            // Delete has no effect here, so a false value tells callers that no data will be
            // removed.
            get { return false; }
        }

        /// <summary>
        /// Returns false.
        /// </summary>
        public bool CanDrop
        {
            // Drop has no effect here.
            get { return false; }
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public void Create()
        {
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public void Delete()
        {
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public void Drop()
        {
        }
    }
}
