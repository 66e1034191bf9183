/*
 * Wraps the generic write message around a single unit parameter, so the address, length and bytes
 * come from the parameter's own description instead of being passed in raw. Sending builds the
 * buffer from the parameter and then rejects values that are read-only or out of range. Receiving
 * unpacks the buffer through the base class and looks the parameter up again from the decoded
 * start address. Either way the resolved parameter ends up in Parameter.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2U
{
    public class H2UWriteUnitParameterMessage :
        H2UWriteMessage, IH2UWriteUnitParameterMessage
    {
        #region Constructor

        /// <summary>
        /// Arguments to the base run before this body, so ToBuffer and ActualByteCount see the
        /// value before the writable and range checks below can reject it; a null writeParam throws
        /// NullReferenceException there.
        /// </summary>
        public H2UWriteUnitParameterMessage(uint uiUnitId, IUnitParameter writeParam, object oParamValue, bool bReloadFromFlash)
            : base(
                      uiUnitId,
                      writeParam.StartAddress,
                      writeParam.ActualByteCount(oParamValue),
                      writeParam.ToBuffer(oParamValue),
                      bReloadFromFlash
                )
        {
            if(!writeParam.IsWritable)
            {
                throw new SOLRINEXProtocolException(string.Format("UnitParameter '{0}' is not write enabled. {1}.", writeParam.Name, writeParam));
            }

            if(!writeParam.IsValid(oParamValue))
            {
                // Strings get a length message built from MaxByteCount; every other parameter type
                // gets the MinValue to MaxValue message.
                if(writeParam is UnitParameterString)
                {
                    throw new SOLRINEXProtocolException(
                        string.Format("UnitParameter '{0}' must not exceed {1} characters. {2}.", writeParam.Name, writeParam.MaxByteCount, writeParam),
                        null
                        );
                }

                throw new SOLRINEXProtocolException(
                    string.Format("UnitParameter '{0}' value must be between {1} and {2}. {3}.",
                                  writeParam.Name, writeParam.MinValue, writeParam.MaxValue, writeParam),
                    null
                    );
            }

            Parameter = writeParam;
        }

        /// <summary>
        /// Constructor for receives. Note buffers with parameter address containing structures will come back
        /// unserialized (due to no datatypes enums in DB that can describe structures).
        /// </summary>
        /// <param name="bytarReadBuffer"></param>
        public H2UWriteUnitParameterMessage(byte[] bytarReadBuffer) : base(bytarReadBuffer)
        {
            Parameter = MajorVersionFactory.UnitParameters.GetParam(StartAddress);

            if(Parameter == null)
            {
                // The address prints as eight hex digits, so 0x1A shows as 0x0000001A, and the
                // whole buffer follows as hex with BitConverter's dashes removed, so 01-02 becomes
                // 0102.
                string strError = string.Format(
                    "Invalid parameter start address: 0x{0:X8}. Buffer: 0x{1}.",
                    StartAddress, BitConverter.ToString(bytarReadBuffer).Replace("-", string.Empty)
                    );

                throw new SOLRINEXProtocolException(strError);
            }

            if(!Parameter.IsWritable)
            {
                throw new SOLRINEXProtocolException(string.Format("Parameter '{0}' is not write enabled. {1}.", Parameter.Name, Parameter));
            }
        }

        #endregion Constructors

        #region Properties

        public IUnitParameter Parameter { get; private set; }

        #endregion Properteis
    }
}
