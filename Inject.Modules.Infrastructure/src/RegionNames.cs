/*
 * Holds the region name strings that views are registered under.
 */
namespace Inject.Modules.Infrastructure
{
    public static class RegionNames
    {
        public const string DockingDocumentRegion = "DockingDocumenRegion";
        public const string DockingAnchorableRegion = "DockingAnchorableRegion";
        /// <summary>
        /// The left, right and bottom pane constants hold the same string as
        /// DockingAnchorableRegion, so all four name one region.
        /// </summary>
        public const string DockingLeftPaneRegion = "DockingAnchorableRegion";
        public const string DockingRightPaneRegion = "DockingAnchorableRegion";
        public const string DockingBottomPaneRegion = "DockingAnchorableRegion";
    }
}
