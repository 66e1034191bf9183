/*
 * Specializes the write message for a unit parameter, taking the address, byte count and encoded
 * bytes from an IUnitParameter. The value constructor lets the base build the write first and only
 * then checks that the parameter is writable and that the value is valid, throwing a protocol
 * exception if either check fails. The buffer constructor parses the write and then looks up the
 * parameter by its start address, rejecting addresses that are unknown or read-only.
 */
#region Using Directives

using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;

using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    public class H2UWriteUnitParameterMessage : H2UWriteMessage, IH2UWriteUnitParameterMessage
    {
        #region Construction

        /// <summary>
        /// ActualByteCount becomes the write length and ToBuffer the data, both computed from the
        /// same value.
        /// </summary>
        public H2UWriteUnitParameterMessage(uint uiUnitId, IUnitParameter writeParam, object oParamValue,
                                            bool bReloadFromFlash)
            : base(uiUnitId, writeParam.StartAddress, writeParam.ActualByteCount(oParamValue),
                   writeParam.ToBuffer(oParamValue), bReloadFromFlash)
        {
            // Base arguments are evaluated before these checks, so ToBuffer and ActualByteCount
            // have already run on the value.
            if (writeParam.IsWritable == false)
                throw new SOLRINEXProtocolException(string.Format("UnitParameter '{0}' is not write enabled. {1}.",
                                                             writeParam.Name, writeParam));
            if (writeParam.IsValid(oParamValue) == false)
            {
                // For string parameters the message reports MaxByteCount as the character limit
                // instead of a min and max range.
                if (writeParam is UnitParameterString)
                {
                    throw new SOLRINEXProtocolException(
                        string.Format("UnitParameter '{0}' must not exceed {1} characters. {2}.", writeParam.Name,
                                      writeParam.MaxByteCount, writeParam), null);
                }
                throw new SOLRINEXProtocolException(
                    string.Format("UnitParameter '{0}' value must be between {1} and {2}. {3}.", writeParam.Name,
                                  writeParam.MinValue, writeParam.MaxValue, writeParam), null);
            }
            Parameter = writeParam;
        }

        // Create a Read message from buffer
        public H2UWriteUnitParameterMessage(byte[] bytarReadBuffer)
            : base(bytarReadBuffer)
        {
            // The lookup uses the start address decoded by the base constructor, so it can run
            // only after base parsing.
            Parameter = MajorVersionFactory.UnitParameters.GetParam(StartAddress);
            if (Parameter == null)
            {
                // Hex dump of the whole buffer without dashes; for example, bytes 0x0A and 0xFF
                // become "0AFF".
                string sBytes = BitConverter.ToString(bytarReadBuffer).Replace("-", string.Empty);
                string sMsg = string.Format("Invalid parameter start address: 0x{0:X8}. Buffer: 0x{1}.", StartAddress,
                                            sBytes);
                throw new SOLRINEXProtocolException(sMsg);
            }
            if (Parameter.IsWritable == false)
                throw new SOLRINEXProtocolException(string.Format("Parameter '{0}' is not write enabled. {1}.",
                                                             Parameter.Name, Parameter));
        }

        #endregion

        #region IH2UWriteUnitParameterMessage Members

        /// <summary>
        /// Set by both constructors and never null once construction succeeds.
        /// </summary>
        public IUnitParameter Parameter { get; private set; }

        #endregion
    }
}
