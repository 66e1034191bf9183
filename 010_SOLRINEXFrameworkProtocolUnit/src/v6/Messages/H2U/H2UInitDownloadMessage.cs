using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2U
{
    /// <summary>
    /// H2U Init Download command message.
    /// 
    /// Command ID: 0x80
    /// Command name: InitDownload
    /// 
    /// Command structure:
    /// ---------------------------------------------------------
    /// | Name                    | Type      | Length | Offset |
    /// ---------------------------------------------------------
    /// | Unit ID               | UInt32      | 4      | 13     |
    /// ---------------------------------------------------------
    /// | Host Name             | String      | 20     | 17     |
    /// ---------------------------------------------------------
    /// | Host Port             | UInt16      | 2      | 37     |
    /// ---------------------------------------------------------
    /// | User                  | String      | 20     | 39     |
    /// ---------------------------------------------------------
    /// | Host Path             | String      | 256    | 59     |
    /// ---------------------------------------------------------
    /// </summary>
    public class H2UInitDownloadMessage : BaseH2UMessage, IH2UInitDownloadMessage, IH2UInitDownloadModifierMessage
    {

        #region Const members

        // The command size without its header. 
        private static readonly int UNIT_H2U_INIT_DOWNLOAD_MESSAGE_SIZE =
            Fields.TargetUnitId.Size         // 4 bytes
            + Fields.HostName.Size           // 20 bytes
            + Fields.HostPort.Size           // 2 bytes
            + Fields.User.Size               // 20 bytes
            + 1;                             // 256 bytes - at least 1 byte

        // The command within the appropriate H2U command messages group.
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.InitDownload.Command;

        #endregion

        #region Ctor

        /// <summary>
        /// H2UInitDownloadMessage Ctor.
        /// </summary>
        public H2UInitDownloadMessage()
            : this(0, string.Empty, 0, string.Empty, string.Empty, false)
        {
        }

        /// <summary>
        /// H2UInitDownloadMessage Ctor.
        /// </summary>
        /// <param name="uiUnitId">The target unit ID used to compare with the handset</param>
        /// <param name="sHostName">The target host name/IP</param>
        /// <param name="usHostPort">The target host port</param>
        /// <param name="sUser">The host ftp user</param>
        /// <param name="sHostPath">The target host path</param>
        public H2UInitDownloadMessage(uint uiUnitId, String sHostName, ushort usHostPort, String sUser, String sHostPath)
            : this(uiUnitId, sHostName, usHostPort, sUser, sHostPath, true)
        {
        }

        /// <summary>
        /// A filled message needs its host path; the empty message, which ReadXml fills, has none.
        /// </summary>
        private H2UInitDownloadMessage(uint uiUnitId, String sHostName, ushort usHostPort, String sUser, String sHostPath, bool bHostPathMandatory)
            : base(COMMAND, (short)(UNIT_H2U_INIT_DOWNLOAD_MESSAGE_SIZE + (sHostPath ?? string.Empty).Length))
        {
            // HostPath is mandatory in order to allow the handset
            // to create the right download directory
            if (bHostPathMandatory && String.IsNullOrWhiteSpace(sHostPath))
            {
                // The message is refused when the host path is null, empty or only whitespace.
                // This check runs after the base constructor has already sized the message,
                // because the base call has to come first. That is why the size calculation above
                // treats a null path as length 0 before this point throws.
                throw new SOLRINEXProtocolException("Message creation fail, Host path is a mandatory parameter.");
            }

            // Pad strings to the expected size.
            // On deserialization the msg will be trimmed again.
            // This is done to keep the constant msg size agreed with the handset.
            sHostName = (sHostName ?? string.Empty).PadRight((int)Fields.HostName.Size);
            // Host name and user are padded with spaces to their full 20 bytes. The path is left
            // unpadded, so its length is what makes the message size change. For example, with the
            // path "/logs", the body is 4 + 20 + 2 + 20 + 1 + 5 = 52 bytes. Strings longer than 20
            // characters are not shortened at this point.
            sUser = (sUser ?? string.Empty).PadRight((int)Fields.User.Size);

            // Adding fields to this message
            AddField(new UnitMessageFieldUInt(Fields.TargetUnitId.Name, uiUnitId));
            // Fields are added in wire order: unit ID, host name, port, user, then path. Buffer
            // serialization depends on this order, and it must match the offsets in the class
            // summary.
            AddField(new UnitMessageFieldString(Fields.HostName.Name, Fields.HostName.Size, sHostName));
            AddField(new UnitMessageFieldUShort(Fields.HostPort.Name, usHostPort));
            AddField(new UnitMessageFieldString(Fields.User.Name, Fields.User.Size, sUser));
            AddField(new UnitMessageFieldString(Fields.HostPath.Name, Fields.HostPath.Size, sHostPath));

            // Serializing to internal buffer.
            FieldsToBuffer();
        }

        /// <summary>
        /// H2UInitDownloadMessage Ctor.
        /// </summary>
        /// <param name="msgBuffer">The fields buffer. Method handles message size validation.</param>
        public H2UInitDownloadMessage(byte[] msgBuffer) : base(COMMAND, msgBuffer)
        {

            // The fields must be added in the same order as in the other constructor. Otherwise
            // BufferToFields will read the bytes at the wrong offsets.
            AddField(new UnitMessageFieldUInt(Fields.TargetUnitId.Name));
            AddField(new UnitMessageFieldString(Fields.HostName.Name, Fields.HostName.Size, Fields.HostName.Size));
            AddField(new UnitMessageFieldUShort(Fields.HostPort.Name));
            AddField(new UnitMessageFieldString(Fields.User.Name, Fields.User.Size, Fields.User.Size));

            // The path length is taken from whatever bytes are left after the fixed part.
            // ConstantSize already counts one byte for the path. So a buffer whose body holds a
            // 5-byte path is one byte short of the full 4 + 20 + 2 + 20 + 5 = 51 bytes, and this
            // expression gives 4, not 5. A buffer exactly ConstantSize long gives 0 here.
            var hpSize = (short)(msgBuffer.Length - ConstantSize);
            AddField(new UnitMessageFieldString(Fields.HostPath.Name, hpSize, Fields.HostPath.Size));

            // Deserialize to fields
            BufferToFields();
        }

        #endregion

        #region IH2UInitDownloadMessage impl

        /// <summary>
        /// The Target Unit ID which is used as additional validation. 
        /// </summary>
        public uint TargetUnitId
        {
            // Each setter below writes its new value straight back to the internal buffer with
            // FieldsToBuffer. This keeps the raw bytes in step with the properties after every
            // single change.
            get { return (uint)this[Fields.TargetUnitId.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldUInt)this[Fields.TargetUnitId.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Target Host Name, stored internally with padded space chars.
        /// In order to get the real value, use Trim.
        /// </summary>
        public string HostName
        {
            get
            {
                // The value is trimmed on read, so the padding spaces never reach callers. Spaces
                // that the caller put at the start or end are also lost.
                string raw = (string)this[Fields.HostName.Name].GetValue();
                return raw.Trim();
            }
            set
            {
                ((UnitMessageFieldString)this[Fields.HostName.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The Target host port.
        /// </summary>
        public ushort HostPort
        {
            get { return (ushort)this[Fields.HostPort.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldUShort)this[Fields.HostPort.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The target host user name used for validation, stored internally with padded space chars.
        /// In order to get the real value, use Trim.
        /// </summary>
        public string User
        {
            get
            {
                string raw = (string)this[Fields.User.Name].GetValue();
                return raw.Trim();
            }
            set
            {
                ((UnitMessageFieldString)this[Fields.User.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The host path to download from, stored internally with padded space chars.
        /// In order to get the real value, use Trim.
        /// </summary>
        public string HostPath
        {
            get
            {
                string raw = (string)this[Fields.HostPath.Name].GetValue();
                return raw.Trim();
            }
            set
            {
                ((UnitMessageFieldString)this[Fields.HostPath.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion

        /// <summary>
        /// A constant message size calculation according to the command defined message size,
        /// and message header size.
        /// </summary>
        public override int ConstantSize
        {
            // This is the smallest valid message: the header plus the fixed body, plus one byte
            // for the host path.
            get { return base.ConstantSize + UNIT_H2U_INIT_DOWNLOAD_MESSAGE_SIZE; }
        }

        #region IXmlSerializable impl

        /// <summary>
        /// Method implements IXmlSerializable input for this class.
        /// </summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            /* struct InitDownload
            {
                [Size] unsigned long unitID;
                [Size] char   hostName[20];  //host DNS or IP string + '\0'
                [Size] unsigned short hostPort;
                [Size] char user[20];        //host user + '\0'
                [Size] char hostPath[256];    //host path + '\0'
            }; */

            base.ReadXml(reader);
            // Reading starts after the base class has consumed its own part of the XML. Attributes
            // are then taken from the InitDownload element. If the TargetUnitId or HostPort
            // attribute is missing or not a number, Parse throws.
            reader.ReadToElement("InitDownload");
            this.TargetUnitId = uint.Parse(reader.GetAttribute(Fields.TargetUnitId.Name));
            // The string setters do not pad, and each one re-serializes the buffer. Host name and
            // user are written trimmed, so they are padded back to their slots here, as the
            // filling constructor pads them.
            this.HostName = reader.GetAttribute(Fields.HostName.Name).PadRight((int)Fields.HostName.Size);
            this.HostPort = ushort.Parse(reader.GetAttribute(Fields.HostPort.Name));
            this.User = reader.GetAttribute(Fields.User.Name).PadRight((int)Fields.User.Size);
            this.HostPath = reader.GetAttribute(Fields.HostPath.Name);
        }

        /// <summary>
        /// Method implements IXmlSerializable output for this class.
        /// </summary>
        /// <param name="writer">The System.Xml.XmlWriter stream to which the object is serialized.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // The base content must be written before the InitDownload element, so that ReadXml
            // finds the two in the same order. The string values come from the getters, so they
            // are written already trimmed.
            base.WriteXml(writer);
            writer.WriteStartElement("InitDownload");
            writer.WriteAttributeString(Fields.TargetUnitId.Name, this.TargetUnitId.ToString());
            writer.WriteAttributeString(Fields.HostName.Name, this.HostName);
            writer.WriteAttributeString(Fields.HostPort.Name, this.HostPort.ToString());
            writer.WriteAttributeString(Fields.User.Name, this.User);
            writer.WriteAttributeString(Fields.HostPath.Name, this.HostPath);
            writer.WriteEndElement();
        }
        #endregion



        /// <summary>
        /// The shared interface reads the target unit id as int (v5's type).
        /// </summary>
        int IH2UInitDownloadMessage.TargetUnitId
        {
            get { return (int)TargetUnitId; }
        }
    }
}
