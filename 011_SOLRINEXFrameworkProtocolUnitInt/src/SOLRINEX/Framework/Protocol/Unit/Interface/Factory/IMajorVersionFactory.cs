using System.Collections.Generic;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Factory
{
    /// <summary>
    /// The registered releases of one major version, keyed by numeric firmware version.
    /// </summary>
    public interface IMajorVersionFactory
    {
        MajorVersionType MajorVersion { get; }
        string HeaderPrefix { get; }

        IMinorVersion LatestMinorVersion { get; }
        IEnumerable<IMinorVersion> MinorVersions { get; }
    }
}
