/*
 * Pack URI constants for the 16x16 images compiled into this assembly's Assets/Images folder. They
 * cover toolbar buttons and log level icons.
 */
namespace Inject.Modules.Infrastructure
{
    public class InfrastructureModulePackUris
    {
        /// <summary>
        /// The application:,,, authority with the /Inject.Modules.Infrastructure;component/ prefix
        /// resolves each path as a resource of that assembly. Renaming the assembly or moving an
        /// image breaks the URI. This group holds the edit icons: cut, paste, copy and clear.
        /// </summary>
        public const string Btn16x16CutPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/cut_16x16.png";
        public const string Btn16x16PastePackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/paste_16x16.png";
        public const string Btn16x16CopyPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/copy_16x16.png";
        public const string Btn16x16ClearPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/clear_16x16.png";
        /// <summary>
        /// Arrows for moving an item up or down.
        /// </summary>
        public const string Btn16x16MoveUpPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/arrowup_16x16.png";
        public const string Btn16x16MoveDownPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/arrowdown_16x16.png";
        /// <summary>
        /// Buttons for properties, tooltip, debugger and execution.
        /// </summary>
        public const string Btn16x16PropertiesPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/properties_16x16.png";
        public const string Btn16x16TooltipPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/tooltip_16x16.png";
        public const string Btn16x16DebuggerPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/debugger_16x16.png";
        public const string Btn16x16ExecutionPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/execution_16x16.png";
        /// <summary>
        /// File command icons for open, save and new.
        /// </summary>
        public const string Btn16x16OpenPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/open_16x16.png";
        public const string Btn16x16SavePackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/save_16x16.png";
        public const string Btn16x16NewPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/new_16x16.png";
        /// <summary>
        /// Icons for the log levels info, warn, trace, error and notice, matching the levels the
        /// loggers write.
        /// </summary>
        public const string IconLogInfoPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/log-info_16x16.png";
        public const string IconLogWarnPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/log-warn_16x16.png";
        public const string IconLogTracePackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/log-trace_16x16.png";
        public const string IconLogErrorPackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/log-error_16x16.png";
        public const string IconLogNoticePackUri = "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/log-notice_16x16.png";
    }
}
