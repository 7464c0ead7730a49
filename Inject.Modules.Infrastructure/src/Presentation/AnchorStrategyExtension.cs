/*
 * Maps the module's AnchorStrategy onto AvalonDock's AnchorSide and sizes docked panes. The size
 * along the docking axis is kept only if it is an absolute length of at least the minimum;
 * otherwise the minimum is used.
 */
using System.Windows;
using AvalonDock.Layout;
using Inject.Modules.Infrastructure.Properties;

namespace Inject.Modules.Infrastructure.Presentation
{
  public static class AnchorStrategyExtension
  {
    public static AnchorSide ToAnchorSide(this AnchorStrategy anchorStrategy)
    {
      if(anchorStrategy==AnchorStrategy.Left)
        return AnchorSide.Left;

      if(anchorStrategy==AnchorStrategy.Right)
        return AnchorSide.Right;

      if(anchorStrategy==AnchorStrategy.Top)
        return AnchorSide.Top;

      // Every value other than Left, Right or Top, Bottom included, falls through to Bottom.
      return AnchorSide.Bottom;
    }

    public static GridLength DockingWidth(this AnchorStrategy anchorStrategy, GridLength width, double minWidth)
    {
      // Width only matters for Left or Right docking. For example, Left with an Auto or Star
      // width, or an absolute 80 with minWidth 120, gives 120 pixels, while Top returns the width
      // unchanged.
      if(anchorStrategy==AnchorStrategy.Top ||
        anchorStrategy==AnchorStrategy.Bottom ||
        (width.IsAbsolute && width.Value>=minWidth))
      {
        return width;
      }
      return new GridLength(minWidth);
    }

    public static GridLength DockingHeight(this AnchorStrategy anchorStrategy, GridLength height, double minHeight)
    {
      // This mirrors DockingWidth: height only matters for Top or Bottom docking.
      if(anchorStrategy==AnchorStrategy.Left ||
        anchorStrategy==AnchorStrategy.Right ||
        (height.IsAbsolute && height.Value>=minHeight))
      {
        return height;
      }
      return new GridLength(minHeight);
    }
  }
}
