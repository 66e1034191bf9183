/*
 * Describes a variable-length ASCII text parameter whose byte count is set per instance.
 * Validation and serialisation treat text as ASCII, one byte per character.
 */
using System.Text;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message.Param
{
    public class UnitParameterString : BaseUnitParameter
    {
        public UnitParameterString(string sName, int iStartAddress, short shByteCount, bool bWritable,
                                   ParameterSecurityLevel securityLevle = ParameterSecurityLevel.Supervisor)
            : base(sName, iStartAddress, shByteCount, bWritable, securityLevle)
        {
        }

        #region Overrides of BaseUnitParameter

        public override ParameterType ParamType
        {
            get { return ParameterType.String; }
        }

        /// <summary>
        /// Counts characters, not encoded bytes. Null, empty or whitespace-only text counts as 0,
        /// and a non-string argument fails the cast.
        /// </summary>
        public override short ActualByteCount(object oValue)
        {
            var sValue = (string) oValue;
            if (string.IsNullOrWhiteSpace(sValue))
                return 0;
            return (short)sValue.Length;
        }

        public override bool IsValid(object value)
        {
            bool bValid;
            if (value == null)
                bValid = false;
            else if (value is byte[])
            {
                // ASCII decoding yields one character per byte, so this compares the byte count
                // with MaxByteCount; 12 bytes against a limit of 10 is invalid.
                var sActualValue = Encoding.ASCII.GetString((byte[]) value);
                bValid = sActualValue.Length <= MaxByteCount;
            }
            else
                bValid = value.ToString().Length <= MaxByteCount;

            return bValid;
        }

        public override byte[] ToBuffer(object oValue)
        {
            byte[] buf;
            if (oValue == null)
                buf = null;
            else if (oValue is byte[] )
            {
                buf = (byte[]) oValue;
            }
            else
            {
                // Characters outside ASCII are encoded as '?', and the resulting length is not
                // checked here.
                buf = Encoding.ASCII.GetBytes(oValue.ToString());
            }
            
            return buf;
        }

        #endregion // Overrides of BaseUnitParameter
    }
}
