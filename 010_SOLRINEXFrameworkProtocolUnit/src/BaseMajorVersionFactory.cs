using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;

namespace SOLRINEX.Framework.Protocol.Unit
{
    /// <summary>
    /// The registered releases of one major version, by firmware version, and the latest of them.
    /// </summary>
    public abstract class BaseMajorVersionFactory : IMajorVersionFactory
    {
        private readonly SortedDictionary<int, IMinorVersion> m_dictVersions = new SortedDictionary<int, IMinorVersion>();
        private IMinorVersion m_latest;

        #region Object Lifecycle

        protected BaseMajorVersionFactory(MajorVersionType majorVersionType, byte byVersionIdentifier, string sHeaderPrefix)
        {
            MajorVersion = majorVersionType;
            HeaderPrefix = sHeaderPrefix;
        }

        #endregion //Object Lifecycle

        #region Implementation of IMajorVersionFactory

        public MajorVersionType MajorVersion { get; private set; }
        public string HeaderPrefix { get; private set; }

        public IMinorVersion LatestMinorVersion
        {
            get { return m_latest; }
        }

        public IEnumerable<IMinorVersion> MinorVersions
        {
            get { return m_dictVersions.Values; }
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
        /// Registers every release of this major version, the non-abstract <see cref="IMinorVersion"/>
        /// classes in the namespaces "&lt;factory namespace&gt;.vNNNN" (found by interface and namespace,
        /// since releases derive from different bases), and marks the highest firmware version as latest.
        /// </summary>
        protected void AddMinorVersions()
        {
            string sNamespacePrefix = GetType().Namespace + ".v";
            var minorVersions = (from t in LoadableTypes()
                                 where t.Namespace != null && t.Namespace.StartsWith(sNamespacePrefix) &&
                                       typeof(IMinorVersion).IsAssignableFrom(t) && !t.IsAbstract
                                 select (IMinorVersion)Activator.CreateInstance(t, true))
                                 .OrderBy(v => v.FirmwareVersion).ToArray();

            foreach (var v in minorVersions)
            {
                AddFWVersion(v);
            }

            MarkVersionAsLatest(minorVersions.Last().FirmwareVersion);
        }

        /// <summary>
        /// The assembly's types; under Mono a few types of other parts may fail to load, and those
        /// are skipped.
        /// </summary>
        protected static IEnumerable<Type> LoadableTypes()
        {
            try
            {
                return typeof(BaseMajorVersionFactory).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }
    }
}
