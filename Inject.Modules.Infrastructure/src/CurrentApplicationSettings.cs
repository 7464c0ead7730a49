/*
 * Configuration section with the user's application settings: current file, workspace location,
 * startup popup and welcome screen flags, and a bounded recent files list. Setting CurrentFile
 * also records that file in the recent list. MaxRecentFiles is passed as the limit on each
 * addition and trims the stored list when it changes.
 */
using System.Configuration;
using Framework.Application.Infrastructure;

namespace Inject.Modules.Infrastructure
{
    public class CurrentApplicationSettings : ConfigurationSection, ICurrentApplicationSettings
    {
        /// <summary>
        /// Group and section names that CurrentApplicationContext uses to find this section in the
        /// per-user configuration.
        /// </summary>
        public const string SectionGroupName = "userSettings";
        public const string SectionName = "Application.Properties.Settings";

        /// <summary>
        /// Adds a recent file entry, passing MaxRecentFiles as the limit for the collection.
        /// </summary>
        public void Add(string filePath)
        {
            RecentFiles.Add(new RecentFileElement { Path = filePath }, MaxRecentFiles);
        }

        #region Properties
        [ConfigurationProperty("CurrentFile")]
        public string CurrentFile
        {
            get { return (string)base["CurrentFile"]; }
            // Every assignment is also passed to Add, including null or a repeat of the same path.
            set
            {
                base["CurrentFile"] = value;
                Add(value);
            }
        }

        [ConfigurationProperty("WorkspaceLocation")]
        public string WorkspaceLocation
        {
            get { return (string)base["WorkspaceLocation"]; }
            set { base["WorkspaceLocation"] = value; }
        }

        [ConfigurationProperty("RestoreWorkspaceLocation", DefaultValue = true)]
        public bool RestoreWorkspaceLocation
        {
            get { return (bool)base["RestoreWorkspaceLocation"]; }
            set { base["RestoreWorkspaceLocation"] = value; }
        }

        [ConfigurationProperty("SaveCurrentFile", DefaultValue = false)]
        public bool SaveCurrentFile
        {
            get { return (bool)base["SaveCurrentFile"]; }
            set { base["SaveCurrentFile"] = value; }
        }

        [ConfigurationProperty("MaxRecentFiles", DefaultValue = 5)]
        public int MaxRecentFiles
        {
            get { return (int)base["MaxRecentFiles"]; }
            // Zero or negative values are ignored and the old limit stays. A positive value is
            // stored and the list truncated to it, so lowering 5 to 3 calls Truncate(3).
            set
            {
                if (value > 0)
                {
                    base["MaxRecentFiles"] = value;
                    RecentFiles.Truncate(value);
                }
            }
        }

        [ConfigurationProperty("RecentFiles", IsDefaultCollection = false)]
        public RecentFileCollection RecentFiles
        {
            get { return base["RecentFiles"] as RecentFileCollection; }
        }

        [ConfigurationProperty("ShowStartupPopup", DefaultValue = true)]
        public bool ShowStartupPopup
        {
            get { return (bool)base["ShowStartupPopup"]; }
            set { base["ShowStartupPopup"] = value; }
        }

        [ConfigurationProperty("ShowWelcomeScreen", DefaultValue = true)]
        public bool ShowWelcomeScreen
        {
            get { return (bool)base["ShowWelcomeScreen"]; }
            set { base["ShowWelcomeScreen"] = value; }
        }
        #endregion
    }
}
