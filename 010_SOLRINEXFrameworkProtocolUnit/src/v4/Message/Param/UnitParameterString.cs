/*
 * Describes a fixed-capacity ASCII text unit parameter. IsValid compares character counts with
 * MaxByteCount. ToBuffer encodes one byte per character, so a string that passes validation gives
 * a buffer of at most MaxByteCount bytes. Byte arrays are passed through unchanged.
 * ActualByteCount reports the length of the text actually being sent.
 */
#region using directives

using System.Text;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Param
{
    public class UnitParameterString : BaseUnitParameter
    {
        #region CONSTRUCTOR /DESTRUCTOR

        /// <summary>
        /// Uses the Technician security level, with the capacity passed as the byte count.
        /// </summary>
        public UnitParameterString(string sName, int iStartAddress, short shByteCount, bool bWritable) : 
            base(sName, iStartAddress, shByteCount, bWritable, ParameterSecurityLevel.Technician)
        {}

        /// <summary>
        /// The newer table shape (as UnitParameterUShort): security level and the internal,
        /// database and auto-healing flags.
        /// </summary>
        public UnitParameterString(string sName, int iStartAddress, short shByteCount, bool bWritable,
            ParameterSecurityLevel securityLevel, bool bIsInternal, bool bIsDBPersistence, bool bAutoHealingEnabled) :
            base(sName, iStartAddress, bWritable, bIsInternal, bIsDBPersistence, bAutoHealingEnabled,
            shByteCount, 0, 0, securityLevel)
        {}

        #endregion

        #region GETTER /SETTERS

        public override ParameterType ParamType
        {
            get { return ParameterType.String; }
        }

        #endregion

        #region IBaseMsgParam Members
     
        /// <summary>
        /// The cast throws for any non-string value, and a null, empty or all-whitespace string
        /// counts as 0. Other strings report their full length including spaces, so "  ab " gives
        /// 5.
        /// </summary>
        public override short ActualByteCount(object oValue)
        {
            //If we don't have a transmission the TxByteCount is 0
            string sTx = (string)oValue;
            if (string.IsNullOrWhiteSpace(sTx))
                return 0;

            return (short) sTx.Length;
        }

        public override bool IsValid(object value)
        {
            if (value == null)
                return false;

            if (value is byte[])
            {
                // ASCII decoding yields one character per byte, so this compares the array length
                // with the capacity.
                string sTemp = Encoding.ASCII.GetString((byte[]) value);
                return sTemp.Length <= MaxByteCount;
            }

            return value.ToString().Length <= MaxByteCount;
        }

        public override byte[] ToBuffer(object oValue)
        {
            if (oValue == null)
                return null;

            if (oValue is byte[])
                return (byte[])oValue;
            
            // Characters outside ASCII are replaced by '?', which keeps the byte count equal to
            // the string length.
            return Encoding.ASCII.GetBytes(oValue.ToString());
        }

        #endregion
    }
}
