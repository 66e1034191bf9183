/*
 * Holds a one-byte checksum as two uppercase hex characters, and reads the placeholder text "**"
 * back as zero instead of parsing it.
 */
#region Using

using System;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class ChecksumField : UnitMessageFieldByte
    {
        #region Constants

        public const string NAME = "Checksum";

        #endregion

        #region Constructor

        public ChecksumField() : this(0)
        {
        }

        public ChecksumField(byte byChecksum)
            : base(NAME, byChecksum)
        {
        }

        #endregion


        #region IBaseUnitField Members

        public override object GetValue()
        {
            // "**" is not hex, so Convert.ToByte would throw a FormatException on it; it is mapped
            // to 0 instead. Any other text, such as "3F", is parsed in base 16 and gives 63.
            if (m_sValue.Equals("**"))
                return (byte)0;
            return Convert.ToByte(m_sValue, 16);
        }
        #endregion

    }
}
