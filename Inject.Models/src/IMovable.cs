namespace Inject.Models
{
    /// <summary>
    /// Represents a component which can be moved by a specified value.
    /// </summary>
    public interface IMovable
    {
        /// <summary>
        /// Callers should check CanMove with the same increment before calling Move.
        /// </summary>
        void Move (int increment);

        bool CanMove (int increment);
    }
}
