using System.Configuration;

namespace Framework.Application
{
    /// <summary>
    /// Section T of the configuration at the given user level, in the given section group; the
    /// group and section are added when missing.
    /// </summary>
    public class ApplicationConfiguration<T> : IApplicationConfiguration<T> where T : ConfigurationSection, new()
    {
        private readonly System.Configuration.Configuration _Configuration;
        private readonly T _Settings;

        public T Settings
        {
            get { return _Settings; }
        }

        public ApplicationConfiguration(ConfigurationUserLevel userLevel, string sectionGroupName, string sectionName)
        {
            _Configuration = ConfigurationManager.OpenExeConfiguration(userLevel);

            var group = _Configuration.GetSectionGroup(sectionGroupName);
            if (group == null)
            {
                group = new ConfigurationSectionGroup();
                _Configuration.SectionGroups.Add(sectionGroupName, group);
            }

            _Settings = group.Sections[sectionName] as T;
            if (_Settings == null)
            {
                _Settings = new T();
                _Settings.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                group.Sections.Add(sectionName, _Settings);
            }
        }

        public void Save()
        {
            _Configuration.Save(ConfigurationSaveMode.Modified);
        }
    }
}
