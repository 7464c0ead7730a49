namespace Framework
{
    /// <summary>
    /// An observable object wrapping an item of type T.
    /// </summary>
    public class ObservableObject<T> : ObservableObject where T : class
    {
        private readonly T _Item;

        protected T Item
        {
            get { return _Item; }
        }

        public ObservableObject(T item)
        {
            _Item = item;
        }
    }
}
