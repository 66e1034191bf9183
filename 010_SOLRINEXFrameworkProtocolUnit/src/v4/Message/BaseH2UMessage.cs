using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message
{
    /// <summary>
    /// <para>v4 specific H2U message.</para>
    /// ASCII frame: "#DU", the command at offset 3 and the data length at offset 5 as two hex
    /// characters each, the data, and a two-character checksum. Like the v5 H2U frame it carries
    /// no unit id; the id given to the constructor is kept on the message only.
    /// </summary>
    public abstract class BaseH2UMessage : BaseDirectedMessage, IH2UMessage
    {
        private const int UNIT_BASE_H2U_ENVELOPE_SIZE = 9;

        #region Constructors

        /// <summary>
        /// The subclass adds its data fields and then calls FieldsToBuffer itself.
        /// </summary>
        protected BaseH2UMessage(IBaseUnitCommand cmd, short dataLength, uint uiUnitId)
            : base(cmd, UNIT_BASE_H2U_ENVELOPE_SIZE, uiUnitId)
        {
            AddField(new HeaderField("#DU"));
            AddField(new CommandField(cmd.Id));
            AddField(new LengthField((byte)dataLength));
        }

        /// <summary>
        /// The subclass adds its data fields and then calls BufferToFields itself.
        /// </summary>
        protected BaseH2UMessage(IBaseUnitCommand cmd, byte[] msgBuffer)
            : base(cmd, UNIT_BASE_H2U_ENVELOPE_SIZE, msgBuffer)
        {
            AddField(new HeaderField());
            AddField(new CommandField());
            AddField(new LengthField());
        }

        #endregion

        #region CheckSum Handling

        /// <summary>
        /// The same rule as the v4 U2H checksum: the header characters raw, the command and length
        /// decoded from their hex characters, then the data characters; the last two characters
        /// (the checksum itself) are left out.
        /// </summary>
        protected override byte GetCheckSum()
        {
            byte checkSum = Buffer[0];
            for (int i = 1; i < 3; i++)
            {
                checkSum ^= Buffer[i];
            }
            checkSum ^= Convert.ToByte(System.Text.Encoding.ASCII.GetString(Buffer, 3, 2), 16);
            checkSum ^= Convert.ToByte(System.Text.Encoding.ASCII.GetString(Buffer, 5, 2), 16);
            for (int i = 7; i < Buffer.Length - 2; i++)
            {
                checkSum ^= Buffer[i];
            }
            return checkSum;
        }

        #endregion
    }
}
