/*
 * Builds and parses the host request that writes one unit parameter's value at that parameter's
 * start address. The building constructor lets the parameter size and encode the value. It passes
 * address, byte count, bytes and the reload flag to H2UWriteMessage, then rejects read-only
 * parameters and invalid values. The parsing constructor finds the parameter from the start
 * address parsed out of the buffer, using the version's parameter table. It throws if no parameter
 * matches or if the match is not writable.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Param;
using SOLRINEX.Framework.Protocol.Unit.v4.Messages;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.H2U
{
    /// <summary>
    /// Message to write a Parameter
    ///   Start Address
    ///   Length
    ///   Data
    /// </summary>
    public class H2UWriteUnitParameterMessage : H2UWriteMessage, IH2UWriteUnitParameterMessage
    {
        /// <summary>
        /// Creates a write unit parameter message
        /// </summary>
        /// <param name="writeParam">UnitParameter to set</param>
        /// <param name="oParamValue">Value to set in unit</param>
        /// <param name="bReloadFromFlash">True if unit should reload write parameter. The latest flash value for this parameter will be used</param>
        public H2UWriteUnitParameterMessage(IUnitParameter writeParam, object oParamValue,
                                            bool bReloadFromFlash)
            : base(writeParam.StartAddress, writeParam.ActualByteCount(oParamValue),
                    writeParam.ToBuffer(oParamValue), bReloadFromFlash)
        {
            // These checks run after the base constructor has already called ActualByteCount and
            // ToBuffer on the unchecked value. A bad value can therefore fail inside those calls
            // before reaching these clearer errors.
            if (writeParam.IsWritable == false)
            {
                throw new SOLRINEXProtocolException(string.Format("UnitParameter '{0}' is not write enabled. {1}.", writeParam.Name, writeParam));
            }

            if (writeParam.IsValid(oParamValue) == false)
            {
                // String parameters get a length error naming MaxByteCount. Every other kind is
                // reported against its MinValue to MaxValue range.
                if (writeParam is UnitParameterString)
                {
                    throw new SOLRINEXProtocolException(string.Format("UnitParameter '{0}' must not exceed {1} characters. {2}.",
                                        writeParam.Name, writeParam.MaxByteCount, writeParam), (byte[])null);
                }
                throw new SOLRINEXProtocolException(string.Format("UnitParameter '{0}' value must be between {1} and {2}. {3}.", 
                    writeParam.Name, writeParam.MinValue, writeParam.MaxValue, writeParam), (byte[])null);
            }

            this.Parameter = writeParam;
        }

        /// <summary>
        /// Creates write unit parameter message from a message buffer
        /// </summary>
        /// <param name="bytarReadBuffer">Message buffer</param>
        public H2UWriteUnitParameterMessage(byte[] bytarReadBuffer)
            : base(bytarReadBuffer)
        {
            // StartAddress has already been filled by the base parse of the buffer and is the only
            // key used for the lookup.
            this.Parameter = MajorVersionFactory.UnitParameters.GetParam(this.StartAddress);

            if (this.Parameter == null)
            {
                // The message prints the address as eight hex digits and the whole buffer as hex
                // with the dashes removed. For example, bytes 0x23 0x44 appear as 2344.
                string sErr = string.Format("Invalid parameter start address: 0x{0:X8}. Buffer: 0x{1}.",
                                        StartAddress, BitConverter.ToString(bytarReadBuffer).Replace("-", string.Empty));
                throw new SOLRINEXProtocolException(sErr);
            }

            // A buffer naming a known but read-only parameter is refused just like the building
            // constructor refuses one.
            if (this.Parameter.IsWritable == false)
            {
                throw new SOLRINEXProtocolException(string.Format("Parameter '{0}' is not write enabled. {1}.", this.Parameter.Name, this.Parameter));
            }
        }

        #region IH2UWriteUnitParameterMessage Members
        public IUnitParameter Parameter { get; private set; }
        #endregion
    }
}
