using System;
using System.Xml;

using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    /// <summary>
    /// Host-to-unit message asking the unit to start a file download from a server; the host path
    /// is the only variable-length part and it is the last field, so its length sets the message
    /// size.
    /// </summary>
    public class H2UInitDownloadMessage : BaseH2UMessage, IH2UInitDownloadMessage
    {
        #region Constructor(s)

        /// <summary>
        /// Creates and empty message
        /// </summary>
        public H2UInitDownloadMessage()
            : this(0, string.Empty, 0, string.Empty, string.Empty, false)
        { }

        /// <summary>
        /// Create and fill message
        /// </summary>
        public H2UInitDownloadMessage(uint uiUnitId, string sHostName, ushort usHostPort, string sUser, string sHostPath)
            : this(uiUnitId, sHostName, usHostPort, sUser, sHostPath, true)
        { }

        /// <summary>
        /// A filled message needs its host path; the empty message, which ReadXml fills, has none.
        /// </summary>
        private H2UInitDownloadMessage(uint uiUnitId, string sHostName, ushort usHostPort, string sUser, string sHostPath, bool bHostPathMandatory)
            : base(COMMAND, (short)(UNIT_H2U_INIT_DOWNLOAD_MESSAGE_SIZE + (sHostPath ?? string.Empty).Length))
        {
            // Checked after the base constructor has already sized the message from the path
            // length, so an empty path still fails here rather than producing a message with no
            // path.
            if (bHostPathMandatory && string.IsNullOrWhiteSpace(sHostPath))
                throw new SOLRINEXProtocolException("Message creation fail, Host path is a mandatory parameter.");

            // Host name and user are padded to their full field size so each occupies a fixed slot
            // and the fields after them keep constant offsets.
            sHostName = (sHostName ?? string.Empty).PadRight(Fields.HostName.Size);
            sUser = (sUser ?? string.Empty).PadRight(Fields.User.Size);

            // Fields are added in wire order; the parsing constructor must add them in the same
            // order.
            AddField(new UnitMessageFieldUInt(Fields.TargetUnitId.Name, uiUnitId));
            AddField(new UnitMessageFieldString(Fields.HostName.Name, Fields.HostName.Size, sHostName));
            AddField(new UnitMessageFieldUShort(Fields.HostPort.Name, usHostPort));
            AddField(new UnitMessageFieldString(Fields.User.Name, Fields.User.Size, sUser));
            AddField(new UnitMessageFieldString(Fields.HostPath.Name, Fields.HostPath.Size, sHostPath));
            // Serialises the fields just added into the message buffer.
            FieldsToBuffer();
        }

        /// <summary>
        /// Creates and empty message, then fills it using the given buffer
        /// </summary>
        public H2UInitDownloadMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        {
            // Fixed fields are added first in the same order as when building; the path size is
            // worked out from what remains.
            AddField(new UnitMessageFieldUInt(Fields.TargetUnitId.Name));
            AddField(new UnitMessageFieldString(Fields.HostName.Name, Fields.HostName.Size, Fields.HostName.Size));
            AddField(new UnitMessageFieldUShort(Fields.HostPort.Name));
            AddField(new UnitMessageFieldString(Fields.User.Name, Fields.User.Size, Fields.User.Size));

            // The path takes everything after the fixed part, for example a 90 byte buffer with a
            // constant size of 70 leaves 20 bytes of path.
            short shSizeHostPath = (short)(msgBuffer.Length - ConstantSize);
            AddField(new UnitMessageFieldString(Fields.HostPath.Name, shSizeHostPath, Fields.HostPath.Size));

            // Fills the fields from the buffer only after all fields, including the sized path,
            // are in place.
            BufferToFields();
        }
        #endregion

        #region Properties implementation

        /// <summary>
        /// Gets or Sets the target unit id
        /// </summary>
        public int TargetUnitId 
        { 
            // Setters write the field and then rebuild the buffer so the bytes always match the
            // properties.
            get { return (int)(uint)this[Fields.TargetUnitId.Name].GetValue(); }
            set 
            { 
                ((UnitMessageFieldUInt)this[Fields.TargetUnitId.Name]).SetValue((uint)value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or Sets the Host name
        /// </summary>
        public string HostName
        {
            get 
            {
                // Values are stored padded, so the trailing padding is trimmed on read.
                string sValue = (string)this[Fields.HostName.Name].GetValue();
                return sValue.Trim();
            }
            set
            {
                ((UnitMessageFieldString)this[Fields.HostName.Name]).SetValue(value,false);
                FieldsToBuffer();
            }
        }


        /// <summary>
        /// Gets or Sets the Host port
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
        /// Gets or Sets the user
        /// </summary>
        public string User
        {
            get
            {
                string sValue = (string)this[Fields.User.Name].GetValue();
                return sValue.Trim();
            }
            set
            {
                ((UnitMessageFieldString)this[Fields.User.Name]).SetValue(value, false);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or Sets the Host path
        /// </summary>
        public string HostPath
        {
            get 
            {
                string sValue = (string)this[Fields.HostPath.Name].GetValue();
                return sValue.Trim();
            }
            set
            {
                ((UnitMessageFieldString)this[Fields.HostPath.Name]).SetValue(value,false);
                FieldsToBuffer();
            }
        }

        #endregion

        #region Members implementations

        /// <summary>
        /// Sum of the fixed field sizes plus one extra byte; the host path is excluded because its
        /// length varies.
        /// </summary>
        private static readonly int UNIT_H2U_INIT_DOWNLOAD_MESSAGE_SIZE = Fields.TargetUnitId.Size +
                                                                          Fields.HostName.Size      +
                                                                          Fields.HostPort.Size      +
                                                                          Fields.User.Size          +
                                                                          1;

        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.InitDownload.Command;

        /// <summary>
        /// Gets the constant size of this message
        /// </summary>
        public override int ConstantSize { get { return base.ConstantSize + UNIT_H2U_INIT_DOWNLOAD_MESSAGE_SIZE; } }

        #endregion Members implementations

        #region Xml Serialization

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // Reads the element written by WriteXml, with attributes matching the field names.
            reader.ReadToElement("InitDownload");
            // Each attribute goes through its property setter, so the buffer is rebuilt after
            // every assignment. Host name and user are written trimmed and padded back to their
            // slots, as the filling constructor pads them.
            TargetUnitId = int.Parse(reader.GetAttribute(Fields.TargetUnitId.Name));
            HostName = reader.GetAttribute(Fields.HostName.Name).PadRight(Fields.HostName.Size);
            HostPort = ushort.Parse(reader.GetAttribute(Fields.HostPort.Name));
            User = reader.GetAttribute(Fields.User.Name).PadRight(Fields.User.Size);
            HostPath = reader.GetAttribute(Fields.HostPath.Name);
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The System.Xml.XmlWriter stream to which the object is serialized. </param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement("InitDownload");
            writer.WriteAttributeString(Fields.TargetUnitId.Name, TargetUnitId.ToString());
            writer.WriteAttributeString(Fields.HostName.Name, HostName.ToString());
            writer.WriteAttributeString(Fields.HostPort.Name, HostPort.ToString());
            writer.WriteAttributeString(Fields.User.Name, User.ToString());
            writer.WriteAttributeString(Fields.HostPath.Name, HostPath.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }
}
