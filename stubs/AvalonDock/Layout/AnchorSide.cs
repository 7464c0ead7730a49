// Stand-in for AvalonDock's layout types: the side an anchorable pane docks to.
namespace AvalonDock.Layout
{
    public enum AnchorSide
    {
        Left,
        Top,
        Right,
        Bottom
    }
}
