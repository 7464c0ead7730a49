namespace Framework.Application.Data
{
    /// <summary>
    /// Takes the place of an atom of a key field whose value changes: same item and index, new
    /// value.
    /// </summary>
    public class TrackingAtom : Atom
    {
        public TrackingAtom(Atom original, object value)
            : base(original)
        {
            Value = value;
        }
    }
}
