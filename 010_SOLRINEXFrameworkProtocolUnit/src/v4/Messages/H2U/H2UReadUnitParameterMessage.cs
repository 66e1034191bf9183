/*
 * Builds a read request for one unit parameter, either from a parameter definition or by parsing a
 * received buffer. When parsing, the start address set by the base constructor is looked up in the
 * version's parameter table, and an unmatched address throws a protocol exception.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.H2U
{
    public class H2UReadUnitParameterMessage : H2UReadMessage, IH2UReadUnitParameterMessage
    {
        public H2UReadUnitParameterMessage(IUnitParameter readParam)
            : base(readParam.StartAddress, readParam.MaxByteCount)
        {
            Parameter = readParam;
        }

        public H2UReadUnitParameterMessage(byte[] bytarReadBuffer)
            : base(bytarReadBuffer)
        {
            // StartAddress is already set here because the base constructor runs first.
            Parameter = MajorVersionFactory.UnitParameters.GetParam(StartAddress);

            if (Parameter == null)
            {
                // For example, address 0x1A prints as 0x0000001A, and buffer bytes 01-0A print as
                // 010A.
                string str = string.Format("Invalid parameter start address: 0x{0:X8}. Buffer: 0x{1}.",
                    StartAddress, System.BitConverter.ToString(bytarReadBuffer).Replace("-", string.Empty));
                throw new SOLRINEX.Framework.Protocol.Base.Interface.Exceptions.SOLRINEXProtocolException(str);
            }
        }

        public IUnitParameter Parameter { get; private set; }
    }
}
