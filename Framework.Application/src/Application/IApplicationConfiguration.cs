/*
 * Exposes a typed configuration section of type T, which must derive from ConfigurationSection,
 * together with a Save operation.
 */
using System.Configuration;

namespace Framework.Application
{
    public interface IApplicationConfiguration<T> where T : ConfigurationSection
    {
        T Settings { get; }

        void Save();
    }
}
