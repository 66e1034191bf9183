using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v4
{
    /// <summary>
    /// A singleton to enable access to the v4 minor versions and the latest of them.
    /// </summary>
    public class MajorVersionFactory : BaseMajorVersionFactory
    {
        public static readonly MajorVersionType MAJOR_VERSION_TYPE = MajorVersionType.V4;
        public const string MESSAGE_HEADER_PREFIX = "#DU";
        public const byte MESSAGE_VERSION_IDENTIFIER = (byte)'U';
        public static readonly IMajorVersionFactory Factory = new MajorVersionFactory();

        /// <summary>
        /// Returns the latest software version settings.
        /// </summary>
        public static IMinorVersion Latest
        {
            get { return Factory.LatestMinorVersion; }
        }

        public static readonly IUnitParameters UnitParameters = Latest.UnitParameters;

        private MajorVersionFactory()
            : base(MAJOR_VERSION_TYPE, MESSAGE_VERSION_IDENTIFIER, MESSAGE_HEADER_PREFIX)
        {
            // The v4 releases live in the namespaces v4.vNNNN.
            AddMinorVersions();
        }
    }
}
