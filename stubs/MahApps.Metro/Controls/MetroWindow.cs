// Stand-in for MahApps.Metro's styled window: a plain WPF Window.
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }
}
