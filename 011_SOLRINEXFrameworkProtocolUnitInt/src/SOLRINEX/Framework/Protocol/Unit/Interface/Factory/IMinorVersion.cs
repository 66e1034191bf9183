using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Factory
{
    /// <summary>
    /// One firmware release: its message tables, its parameters and its readable memory range.
    /// </summary>
    public interface IMinorVersion
    {
        string FormattedFirmwareVersion { get; }
        int FirmwareVersion { get; }
        int ReadAddressStart { get; }
        int ReadAddressEnd { get; }

        IUnitParameters UnitParameters { get; }
        IH2UMessages H2UMessages { get; }
        IU2HMessages U2HMessages { get; }
    }

    /// <summary>
    /// v5 style releases also know the range the unit itself sends on an internal read.
    /// </summary>
    public interface IV5MinorVersion : IMinorVersion
    {
        int InternalReadAddressStart { get; }
        int InternalReadAddressEnd { get; }
    }
}
