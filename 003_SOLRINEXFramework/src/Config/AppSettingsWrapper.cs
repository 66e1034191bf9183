/*
 * Holds a configuration section for derived classes, read from the given Configuration object, or
 * from the application's default configuration when none is passed.
 */
using System.Configuration;

namespace SOLRINEX.Framework.Config
{
    public class AppSettingsWrapper
    {
        public AppSettingsWrapper()
            : this(null, "AppSettings")
        {
        }

        public AppSettingsWrapper(System.Configuration.Configuration config, string sectionName)
        {
            if (config == null)
            {
                // The cast is needed because this GetSection returns object; a missing section
                // yields null.
                ConfigurationSection = (ConfigurationSection)ConfigurationManager.GetSection(sectionName);
            }
            else
            {
                ConfigurationSection = config.GetSection(sectionName);
            }
        }

        protected ConfigurationSection ConfigurationSection { get; private set; }
    }
}
