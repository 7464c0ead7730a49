namespace Inject.Models
{
    /// <summary>
    /// The Absolute comment describes relative indices and the Relative one dynamic indices; read
    /// them by meaning, not by the member names they sit above.
    /// </summary>
    public enum IndexType
    {
        /// <summary>
        /// Index is relative to value. All values which are relative must also
        /// provide opposite index so that indices may be normalized and moved
        /// as necessary. Some nullable value sets could easily support positive
        /// and negative indices (i.e. 0 = null, -1 = 0, -2 = -1, etc.). Others 
        /// such as a list of months in a year at best supports inverse indices
        /// which should not be normalized and may not be moved.
        /// </summary>
        Absolute,

        /// <summary>
        /// Index is a dynamic which changes in relation to the context 
        /// (all others).
        /// </summary>
        Relative,

        /// <summary>
        /// Gets an indirect index which can be resolved at run-time.
        /// </summary>
        Dynamic
    }
}
