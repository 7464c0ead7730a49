/*
 * Lists the edges a docking view can anchor to.
 */
namespace Inject.Modules.Infrastructure.Presentation
{
    public enum AnchorStrategy
    {
        /// <summary>
        /// Each member is a distinct power of two, so no two values share a bit.
        /// </summary>
        Left = 2,
        Right = 4,
        Top = 16,
        Bottom = 32,
    }
}
