using System.Collections.Generic;
using System.Linq;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;

namespace SOLRINEX.Framework.Protocol.Unit
{
    /// <summary>
    /// The registered releases of one major version. A firmware version maps to its own release or,
    /// failing that, to the closest lower registered one.
    /// </summary>
    public abstract class BaseMajorVersionFactory : IMajorVersionFactory
    {
        private readonly SortedDictionary<int, IMinorVersion> m_dictVersions = new SortedDictionary<int, IMinorVersion>();
        private IMinorVersion m_latest;

        #region Object Lifecycle

        protected BaseMajorVersionFactory(MajorVersionType majorVersionType, byte byVersionIdentifier, string sHeaderPrefix)
        {
            MajorVersion = majorVersionType;
            VersionIdentifier = byVersionIdentifier;
            HeaderPrefix = sHeaderPrefix;
        }

        #endregion //Object Lifecycle

        #region Implementation of IMajorVersionFactory

        public MajorVersionType MajorVersion { get; private set; }
        public byte VersionIdentifier { get; private set; }
        public string HeaderPrefix { get; private set; }

        public IMinorVersion LatestMinorVersion
        {
            get { return m_latest; }
        }

        public IEnumerable<IMinorVersion> MinorVersions
        {
            get { return m_dictVersions.Values; }
        }

        public bool IsFirmwareSupported(int iFwVersion)
        {
            return FindMinorVersion(iFwVersion) != null;
        }

        public IMinorVersion GetMinorVersion(int iFwVersion)
        {
            IMinorVersion version = FindMinorVersion(iFwVersion);
            if (version == null)
                throw new UnsupportedFirmwareException(string.Format("Firmware Version {0} has no supported protocol version", iFwVersion));
            return version;
        }

        #endregion

        protected void AddFWVersion(IMinorVersion version)
        {
            m_dictVersions[version.FirmwareVersion] = version;
        }

        protected void MarkVersionAsLatest(int iFwVersion)
        {
            m_latest = m_dictVersions[iFwVersion];
        }

        /// <summary>
        /// The exact release, else the closest lower one, else null.
        /// </summary>
        private IMinorVersion FindMinorVersion(int iFwVersion)
        {
            IMinorVersion version;
            if (m_dictVersions.TryGetValue(iFwVersion, out version))
                return version;
            return m_dictVersions.Where(kv => kv.Key < iFwVersion).Select(kv => kv.Value).LastOrDefault();
        }
    }
}
