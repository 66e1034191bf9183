/*
 * Read request tied to a known unit parameter. It is either built from the parameter's start
 * address and maximum byte count, or parsed from bytes and resolved back to its parameter by start
 * address.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    public class H2UReadUnitParameterMessage : H2UReadMessage, IH2UReadUnitParameterMessage
    {
        public H2UReadUnitParameterMessage(uint uiUnitId, IUnitParameter readParam) :
            base(uiUnitId, readParam.StartAddress, readParam.MaxByteCount) { Parameter = readParam; }

        public H2UReadUnitParameterMessage(byte[] bytarReadBuffer)
            : base(bytarReadBuffer)
        {
            // This runs after the base constructor has decoded StartAddress. An address with no
            // registered parameter raises a protocol exception that shows the address as eight hex
            // digits and the whole buffer as hex without dashes.
            Parameter = MajorVersionFactory.UnitParameters.GetParam(StartAddress);
            if (Parameter == null)
            {
                string sMessageError = string.Format("Invalid parameter start address: 0x{0:X8}. Buffer: 0x{1}.",
                    StartAddress, BitConverter.ToString(bytarReadBuffer).Replace("-", string.Empty));
                throw new SOLRINEXProtocolException(sMessageError);
            }
        }

        public IUnitParameter Parameter { get; private set; }
    }
}
