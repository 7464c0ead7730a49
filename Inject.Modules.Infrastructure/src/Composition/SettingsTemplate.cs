/*
 * Plain data holder for a settings template, carrying an Id, a Key and a Name with no logic.
 */
namespace Inject.Modules.Infrastructure.Composition
{
    public class SettingsTemplate : ISettingsTemplate
    {
        #region Properties
        public string Id { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        #endregion
    }
}
