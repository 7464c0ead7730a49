/*
 * Describes a docking view that also states which edge it anchors to.
 */
namespace Inject.Modules.Infrastructure.Presentation
{
    public interface IAnchorableView
        : IDockingView
    {
        AnchorStrategy AnchorStrategy { get; }
    }
}
