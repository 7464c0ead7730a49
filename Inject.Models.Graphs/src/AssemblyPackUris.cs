/*
 * Holds pack URIs for the 16x16 toolbar and context-menu icons embedded in this assembly;
 * EntityNode's context menu and the graph view models' help button reference them.
 */
using System;

namespace Inject.Models.Graphs
{
    public class AssemblyPackUris
    {
        #region Image Resources
        public const String Btn16x16ExpandNodeUri = "pack://application:,,,/Inject.Models.Graphs;component/Assets/Images/expand-16x16.png";
        public const String Btn16x16AddJoinUri = "pack://application:,,,/Inject.Models.Graphs;component/Assets/Images/join-16x16.png";
        public const String Btn16x16ShowHelpUri = "pack://application:,,,/Inject.Models.Graphs;component/Assets/Images/show-help_16x16.png";
        #endregion
    }
}
