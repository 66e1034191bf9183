/*
 * Reads the bulkStorage section of the application configuration. Instance looks the section up by
 * name, and its bulkStorageManagers collection holds one element per manager, keyed by that
 * element's required name attribute. Each element exposes thresholds and limits that fall back to
 * their declared defaults when the attribute is absent from the add entry.
 */
using System;
using System.Configuration;

namespace SOLRINEX.Framework.Utils.BulkStorage
{
    /// <summary>
    /// The "bulkStorage" configuration section: one entry per named BulkStorageManager, e.g.
    /// &lt;bulkStorage&gt;&lt;bulkStorageManagers&gt;&lt;add name="TrafficLog" itemCountThreshold="1000" elapsedTimeThreshold="00:00:10" /&gt;&lt;/bulkStorageManagers&gt;&lt;/bulkStorage&gt;
    /// </summary>
    public class BulkStorageConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// The section must be declared under this name and as this type; otherwise the as cast in
        /// Instance yields null.
        /// </summary>
        private const string SectionName = "bulkStorage";

        /// <summary>
        /// The section of the application configuration file, or null when it is not defined.
        /// </summary>
        public static BulkStorageConfigurationSection Instance
        {
            get { return ConfigurationManager.GetSection(SectionName) as BulkStorageConfigurationSection; }
        }

        /// <summary>
        /// The ConfigurationCollection attribute tells the configuration system which element type
        /// each add entry builds.
        /// </summary>
        [ConfigurationProperty("bulkStorageManagers")]
        [ConfigurationCollection(typeof(BulkStorageConfigurationElement))]
        public BulkStorageConfigurationElementCollection BulkStorageManagers
        {
            get { return (BulkStorageConfigurationElementCollection)this["bulkStorageManagers"]; }
        }
    }

    public class BulkStorageConfigurationElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Called by the configuration system for each add entry it parses.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new BulkStorageConfigurationElement();
        }

        /// <summary>
        /// Entries are keyed by Name, so each manager name can appear only once in the collection.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((BulkStorageConfigurationElement)element).Name;
        }
    }

    /// <summary>
    /// The settings of one BulkStorageManager; the defaults are those it uses without configuration.
    /// </summary>
    public class BulkStorageConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            // Required, so an add entry without a name makes the section fail to load.
            get { return (string)this["name"]; }
        }

        [ConfigurationProperty("itemCountThreshold", DefaultValue = 1000)]
        public int ItemCountThreshold
        {
            get { return (int)this["itemCountThreshold"]; }
        }

        /// <summary>
        /// The string default goes through the TimeSpan converter, so "00:00:10" is ten seconds;
        /// configured values use the same hh:mm:ss form.
        /// </summary>
        [ConfigurationProperty("elapsedTimeThreshold", DefaultValue = "00:00:10")]
        public TimeSpan ElapsedTimeThreshold
        {
            get { return (TimeSpan)this["elapsedTimeThreshold"]; }
        }

        [ConfigurationProperty("maxItemsPerPersistence", DefaultValue = 0)]
        public int MaxItemsPerPersistence
        {
            get { return (int)this["maxItemsPerPersistence"]; }
        }

        [ConfigurationProperty("maxAccumulatedItems", DefaultValue = 1000000)]
        public int MaxAccumulatedItems
        {
            get { return (int)this["maxAccumulatedItems"]; }
        }

        /// <summary>
        /// Neither count is checked against the other here; with the defaults the warning count of
        /// 100000 is a tenth of the 1000000 maximum.
        /// </summary>
        [ConfigurationProperty("warnAtAccumulatedItemsCount", DefaultValue = 100000)]
        public int WarnAtAccumulatedItemsCount
        {
            get { return (int)this["warnAtAccumulatedItemsCount"]; }
        }

        /// <summary>
        /// Zero leaves the storage's own timeout unchanged.
        /// </summary>
        [ConfigurationProperty("persistenceTimeout", DefaultValue = "00:00:00")]
        public TimeSpan PersistenceTimeout
        {
            get { return (TimeSpan)this["persistenceTimeout"]; }
        }
    }
}
