using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions
{
    /// <summary>
    /// Raised when a unit has no firmware version on record.
    /// </summary>
    public class NoFirmwareException : SOLRINEXProtocolException
    {
        public NoFirmwareException(uint uiUnitId)
            : base(string.Format("Unit '{0}' has no firmware version", uiUnitId))
        {
        }
    }

    /// <summary>
    /// Raised when no registered protocol version serves a firmware version.
    /// </summary>
    public class UnsupportedFirmwareException : SOLRINEXProtocolException
    {
        public UnsupportedFirmwareException(string sMsg)
            : base(sMsg)
        {
        }
    }

    /// <summary>
    /// Raised when a parameter name or address is not supported (or not writable) in a release.
    /// </summary>
    public class UnsupportedParameterException : SOLRINEXProtocolException
    {
        public UnsupportedParameterException(string sParamName)
            : base(string.Format("Unsupported parameter '{0}'", sParamName))
        {
        }

        public UnsupportedParameterException(IUnitParameter param)
            : base(string.Format("Unsupported parameter '{0}' at 0x{1:X}", param.Name, param.StartAddress))
        {
        }

        public UnsupportedParameterException(int iParamAddress, byte[] buffer)
            : base(string.Format("Unsupported parameter address 0x{0:X}", iParamAddress), buffer)
        {
        }
    }

    /// <summary>
    /// Raised when a command id or name is not supported in a release.
    /// </summary>
    public class UnsupportedCommandException : SOLRINEXProtocolException
    {
        public UnsupportedCommandException(byte byCommandId, string sCommandName = null, byte[] buffer = null)
            : base(string.Format("Unsupported command {0} '{1}'", byCommandId, sCommandName), buffer)
        {
        }
    }

    /// <summary>
    /// Raised when a memory range cannot be read or written.
    /// </summary>
    public class MemoryAccessException : SOLRINEXProtocolException
    {
        public MemoryAccessException(int iStartAddress, int iByteCount, byte[] buffer = null)
            : base(string.Format("Memory access failed at 0x{0:X}, {1} bytes", iStartAddress, iByteCount), buffer)
        {
        }
    }
}
