/*
 * Ties a read request to the unit parameter it reads. The value constructor copies the parameter's
 * address and maximum byte count. The buffer constructor runs the base parse and range check, then
 * looks the parameter up by start address.
 */
using System;

using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    public class H2UReadUnitParameterMessage : H2UReadMessage, IH2UReadUnitParameterMessage
    {
        #region Constructor(s)

        public H2UReadUnitParameterMessage(uint uiUnitId, IUnitParameter readParam)
            : base(uiUnitId, readParam.StartAddress, readParam.MaxByteCount)
        { Parameter = readParam; }

        public H2UReadUnitParameterMessage(byte[] bytarReadBuffer)
            : base(bytarReadBuffer)
        {
            // Lookup uses only the start address, not the byte count.
            Parameter = MajorVersionFactory.UnitParameters.GetParam(StartAddress);

            if (Parameter == null)
            {
                // Address is shown as eight hex digits, and dashes are stripped from the buffer
                // dump, so bytes 0A FF appear as "0AFF".
                string sMsg = string.Format("Invalid parameter start address: 0x{0:X8}. Buffer: 0x{1}.", StartAddress, BitConverter.ToString(bytarReadBuffer).Replace("-", string.Empty));
                throw new SOLRINEXProtocolException(sMsg);
            }
        }

        #endregion

        #region Properties

        public IUnitParameter Parameter { get; private set; }

        #endregion
    }
}
