/*
 * Loads a named configuration section either from a separate config file or, when no file name is
 * given, from the application's own configuration. The constructors chain down to Init, with
 * "AppSettings" as the default section name and no file.
 */
using System.Configuration;

namespace SOLRINEX.Framework.Config
{
    public class MappedConfiguration
    {
        private const string DEFAULT_SECTION_NAME = "AppSettings";

        public MappedConfiguration()
            : this(DEFAULT_SECTION_NAME) 
        {
        }

        public MappedConfiguration(string sSectionName)
            : this(null, sSectionName)
        {
        }

        public MappedConfiguration(string sConfigFile, string sSectionName)
        {
            Init(sConfigFile, sSectionName);
        }

        public ConfigurationSection ConfigSection { get; private set; }

        /// <summary>
        /// Each call replaces ConfigSection, so a derived class that calls it again switches to the
        /// new file and section.
        /// </summary>
        protected void Init(string sConfigFile, string sSectionName)
        {
            if (!string.IsNullOrEmpty(sConfigFile))
            {
                var configFileMap = new ExeConfigurationFileMap { ExeConfigFilename = sConfigFile };
                var config = ConfigurationManager.OpenMappedExeConfiguration(
                    configFileMap, ConfigurationUserLevel.None);
                // Configuration.GetSection already returns ConfigurationSection, so this branch
                // needs no cast.
                ConfigSection = config.GetSection(sSectionName);
            }
            else
            {
                ConfigSection = (ConfigurationSection)ConfigurationManager.GetSection(sSectionName);
            }
        }
    }
}
