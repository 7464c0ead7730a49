namespace Framework.Application.Data
{
    /// <summary>
    /// Takes the place of an atom of a key field whose value changes: same item and index, new
    /// value, and the value it had before.
    /// </summary>
    public class TrackingAtom : Atom
    {
        private readonly object _Previous;

        public TrackingAtom(Atom original, object value)
            : base(original)
        {
            _Previous = original.Value;
            Value = value;
        }

        public bool EqualsPrevious(object value)
        {
            return _Previous == null ? value == null : _Previous.Equals(value);
        }
    }
}
