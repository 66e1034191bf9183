// The v5 releases (5349, 5375) use this message too: v5 copy of v57/Messages/H2U/H2UReliableWriteUnitParameterMessage.cs.
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

using System;

using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    public class H2UReliableWriteUnitParameterMessage : H2UReliableWriteMessage, IH2UWriteUnitParameterMessage
    {
        /// <summary>
        /// Base construction runs before the checks below, so ActualByteCount and ToBuffer are
        /// called on the value even when it later turns out invalid or the parameter read-only.
        /// </summary>
        public H2UReliableWriteUnitParameterMessage(uint uiUnitId, IUnitParameter writeParam, object oParamValue,
                                            bool bReloadFromFlash)
            : base(uiUnitId, writeParam.StartAddress, writeParam.ActualByteCount(oParamValue),
                   writeParam.ToBuffer(oParamValue), bReloadFromFlash)
        {

            // Read-only parameters are rejected even though the buffer is already built.
            if (!writeParam.IsWritable)
            {
                throw new SOLRINEXProtocolException(string.Format("UnitParameter '{0}' is not write enabled. {1}.", writeParam.Name, writeParam));
            }

            if (!writeParam.IsValid(oParamValue))
            {
                // String parameters fail on length, so the message reports the byte limit instead
                // of a value range.
                if (writeParam is UnitParameterString)
                {
                    throw new SOLRINEXProtocolException(string.Format("UnitParameter '{0}' must not exceed {1} characters. {2}.", writeParam.Name, writeParam.MaxByteCount, writeParam));
                }
                throw new SOLRINEXProtocolException(string.Format("UnitParameter '{0}' value must be between {1} and {2}. {3}.", writeParam.Name, writeParam.MinValue, writeParam.MaxValue, writeParam));
            }

            Parameter = writeParam;
        }  

        /// <summary>
        /// Resolves the parameter from the start address in the parsed buffer; an unknown address
        /// or a read-only parameter throws.
        /// </summary>
        public H2UReliableWriteUnitParameterMessage(byte[] bytarReadBuffer)
            : base(bytarReadBuffer)
        {
            Parameter = MajorVersionFactory.UnitParameters.GetParam(StartAddress);
            if (Parameter == null)
            {
                var sExpMessage = string.Format("Invalid parameter start address: 0x{0:X8}. Buffer: 0x{1}.",
                                                StartAddress,
                                                BitConverter.ToString(bytarReadBuffer).Replace("-", string.Empty));
                throw new SOLRINEXProtocolException(sExpMessage);
            }

            if (!Parameter.IsWritable)
            {
                throw new SOLRINEXProtocolException(string.Format("Parameter '{0}' is not write enabled. {1}.", Parameter.Name, Parameter));
            }
        }

        public IUnitParameter Parameter { get; private set; }
    }
}
