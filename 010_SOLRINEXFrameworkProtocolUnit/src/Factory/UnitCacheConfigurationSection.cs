using System;
using System.Configuration;

namespace SOLRINEX.Framework.Protocol.Unit.Factory
{
	/// <summary>
	/// Настройки кэша юнитов
	/// </summary>
	public class UnitCacheConfigurationSection : ConfigurationSection
	{
		/// <summary>
		/// Экземпляр класса
		/// </summary>
		public static readonly UnitCacheConfigurationSection Instance = (UnitCacheConfigurationSection) ConfigurationManager.GetSection("unitCache") ?? new UnitCacheConfigurationSection();

		/// <summary>
		/// Загружать все юниты при запуске
		/// </summary>
		[ConfigurationProperty("loadAllUnitsOnStartup",
			IsRequired = false,
			DefaultValue = false)]
		public bool LoadAllUnitsOnStartup
		{
			// Missing attribute or absent section both give false, since Instance falls back to a
			// bare section whose properties return their defaults.
			get { return (bool) this["loadAllUnitsOnStartup"]; }
		}

		/// <summary>
		/// Максимальный возраст элемента кэша
		/// </summary>
		[ConfigurationProperty("maxItemAge",
			IsRequired = false,
			DefaultValue = "00:10:00")]
		public TimeSpan MaxItemAge
		{
			// The string default "00:10:00" is converted to TimeSpan by the configuration system,
			// so when the attribute is missing this yields ten minutes, not zero.
			get { return (TimeSpan) this["maxItemAge"]; }
		}

		/// <summary>
		/// Максимальный возраст элемента кэша для несуществующих юнитов
		/// </summary>
		[ConfigurationProperty("maxItemAgeForNonexistentUnits",
			IsRequired = false,
			DefaultValue = "00:10:00")]
		public TimeSpan MaxItemAgeForNonexistentUnits
		{
			// Defaults to the same ten minutes as MaxItemAge unless set separately.
			get { return (TimeSpan) this["maxItemAgeForNonexistentUnits"]; }
		}
	}
}
