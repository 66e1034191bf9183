using System;
using System.Linq;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5
{
    /// <summary>
    /// A singleton to enable access to the v5 minor versions and the latest of them.
    /// </summary>
    public class MajorVersionFactory : BaseMajorVersionFactory
    {
        public static readonly MajorVersionType MAJOR_VERSION_TYPE = MajorVersionType.V5;
        public const byte MESSAGE_MAJOR_VERSION = 5;
        public const string MESSAGE_HEADER_PREFIX = "#DS";
        public const byte MESSAGE_VERSION_IDENTIFIER = (byte)'S';
        public static readonly IMajorVersionFactory Factory = new MajorVersionFactory();
        public static readonly MajorVersionMessages Messages = MajorVersionMessages.Messages;

        /// <summary>
        /// Returns the latest software version settings.
        /// </summary>
        public static IMinorVersion Latest
        {
            get
            {
                return Factory.LatestMinorVersion;
            }
        }

        public static readonly IUnitParameters UnitParameters = Latest.UnitParameters;

        private MajorVersionFactory()
            : base(MAJOR_VERSION_TYPE, MESSAGE_VERSION_IDENTIFIER, MESSAGE_HEADER_PREFIX)
        {
            // v5 releases derive from BaseMinorVersion or from V5BaseMinorVersion, so they are
            // found by interface and namespace rather than by their direct base class.
            string sNamespacePrefix = typeof(MajorVersionFactory).Namespace + ".v";
            var minorVersions = (from t in LoadableTypes()
                                 where t.Namespace != null && t.Namespace.StartsWith(sNamespacePrefix) &&
                                       typeof(IMinorVersion).IsAssignableFrom(t) && !t.IsAbstract
                                 select (IMinorVersion)Activator.CreateInstance(t, true))
                                 .OrderBy(v => v.FirmwareVersion).ToArray();

            foreach (var v in minorVersions)
            {
                AddFWVersion(v);
            }

            // Mark the latest minor version as latest
            MarkVersionAsLatest(minorVersions.Last().FirmwareVersion);
        }

        /// <summary>
        /// The assembly's types; under Mono a few types of other parts may fail to load, and those
        /// are skipped.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Type> LoadableTypes()
        {
            try
            {
                return typeof(MajorVersionFactory).Assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }
    }
}
