/*
 * Wraps one command's message: a session number, a device number, a status byte and a
 * low-visibility byte followed by location data. These are kept as named fields and re-encoded
 * into the message buffer after each change. An instance is built from values, or from a received
 * byte array that is length-checked and then decoded, and ReadXml can then overwrite it. WriteXml
 * produces the element, attributes and nested location element that ReadXml consumes. Validity
 * also requires the location's timestamp to be valid.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
   public class U2HMETamperingMessage : BaseU2HMessage, IU2HMETamperingMessage
   {
	  /// <summary>
	  /// Used for the base message in both constructors, and its Name names the XML element for
	  /// this message.
	  /// </summary>
	  private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.METampering.Command;

	  /// <summary>
	  /// One byte plus the size of each field gives the payload length, which goes to the base as
	  /// Int16 and is added to base.ConstantSize for the minimum buffer length.
	  /// </summary>
	  protected static readonly int UNIT_U2HCMD_ME_TAMPERING_MESSAGE_SIZE = 1 + Fields.SSN.Size + Fields.MEDeviceNum.Size + Fields.MEStatus.Size + Fields.MELowVisibility.Size + Fields.LocationData.Size;
	
	#region Properties
		  public Byte MEStatus
		  {
			 get { return (Byte)this[Fields.MEStatus.Name].GetValue(); }
			 // Private, so only ReadXml changes it; FieldsToBuffer right after SetValue stops the
			 // encoded bytes from going stale.
			 private set
			 {
				((UnitMessageFieldByte)this[Fields.MEStatus.Name]).SetValue(value);
				FieldsToBuffer();
			 }
		  }

		  public Byte MEDeviceNumber
		  {
			 get { return (Byte)this[Fields.MEDeviceNum.Name].GetValue(); }
			 private set
			 {
				((UnitMessageFieldByte)this[Fields.MEDeviceNum.Name]).SetValue(value);
				FieldsToBuffer();
			 }
		  }

		  public Byte MELowVisibility
		  {
			 get { return (Byte)this[Fields.MELowVisibility.Name].GetValue(); }
			 private set
			 {
				((UnitMessageFieldByte)this[Fields.MELowVisibility.Name]).SetValue(value);
				FieldsToBuffer();
			 }
		  }

		  public Int32 UnitSessionSN
		  {
			 // The stored field is a ushort and is widened to Int32 via Convert.
			 get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }
			 private set
			 {
				((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
				FieldsToBuffer();
			 }
		  }

		  public ILocation Location
		  {
			 get { return (ILocation)this[Fields.LocationData.Name].GetValue(); }
			 private set
			 {
				((LocationDataField)(this[Fields.LocationData.Name])).SetValue(value);
				FieldsToBuffer();
			 }
		  }
	#endregion

	#region Constructors
      /// <summary>
      /// Zero for every value and a null location.
      /// </summary>
      public U2HMETamperingMessage()
            : this(0, 0, 0, 0, 0, null)
      {
      }

      public U2HMETamperingMessage(UInt32 uiUnitId, UInt16 unitSessionNumber, Byte medevnum, Byte mestatus, Byte melowvisibility, ILocation location)
              : base(COMMAND, (Int16)UNIT_U2HCMD_ME_TAMPERING_MESSAGE_SIZE, uiUnitId, false)
      {

         // The AddField order matches the byte-array constructor, and both must be changed
         // together.
         AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
         AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name, medevnum));
         AddField(new UnitMessageFieldByte(Fields.MEStatus.Name, mestatus));
         AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name, melowvisibility));
         AddField(new LocationDataField(Fields.LocationData.Name, location));

         // Encodes the new field values into the buffer once all five fields are present.
         FieldsToBuffer();
      }

      public U2HMETamperingMessage(Byte[] memessage)
         : base(COMMAND, memessage, false)
      {
         // Rejects buffers shorter than the base part plus this payload before any field is added.
         if (memessage.Length < ConstantSize)
         {
            throw new SOLRINEXProtocolException("Buffer length is to short", memessage);
         }
         AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
         AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name));
         AddField(new UnitMessageFieldByte(Fields.MEStatus.Name));
         AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name));
         AddField(new LocationDataField(Fields.LocationData.Name));

         // Decodes the received bytes into the fields just added.
         BufferToFields();
      }

		public override Int32 ConstantSize
      {
		  get { return base.ConstantSize + UNIT_U2HCMD_ME_TAMPERING_MESSAGE_SIZE; }
      }

		public override bool IsValid
      {
		  // The base check and the location's timestamp check must both pass.
		  get { return base.IsValid && IsValidTimeStamp; }
      }
	#endregion

	#region Functions
         public DateTime TimeStamp
         {
            get { return Location.Timestamp; }
            // The timestamp is changed on the current location, which is then reassigned so the
            // private setter re-encodes the buffer.
            set { var location = Location; location.Timestamp = value; Location = location; }
         }

         public Boolean IsValidTimeStamp
         {
            get { return Location.IsValidTimestamp; }
         }

		  public override void ReadXml(XmlReader reader)
		  {
			 base.ReadXml(reader);
			 reader.ReadToElement(COMMAND.Name); //read into the inner message
			 // Each assignment re-encodes the buffer. The session text is parsed as Int32 and then
			 // truncated to 16 bits, and Byte.Parse rejects text such as "256".
			 UnitSessionSN =  Int32.Parse(reader.GetAttribute(Fields.SSN.Name));
			 MEDeviceNumber = Byte.Parse(reader.GetAttribute(Fields.MEDeviceNum.Name));
			 MEStatus = Byte.Parse(reader.GetAttribute(Fields.MEStatus.Name));
			 MELowVisibility = Byte.Parse(reader.GetAttribute(Fields.MELowVisibility.Name));


			 reader.ReadToElement(Fields.LocationData.Name);
			 // A new Location parses its own XML before it is stored through the setter.
			 Location loc = new Location(); loc.ReadXml(reader);
			 Location = loc;
		  }

		public override void WriteXml(XmlWriter writer)
        {
			base.WriteXml(writer);
			// Must mirror ReadXml: attributes on the command element, then a nested location
			// element.
			writer.WriteStartElement(COMMAND.Name);
			writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
			writer.WriteAttributeString(Fields.MEDeviceNum.Name, MEDeviceNumber.ToString());
			writer.WriteAttributeString(Fields.MEStatus.Name, MEStatus.ToString());
			writer.WriteAttributeString(Fields.MELowVisibility.Name, MELowVisibility.ToString());


			// The location serializes itself inside a LocationData element, which ReadXml locates
			// before parsing.
			writer.WriteStartElement(Fields.LocationData.Name);
			((IXmlSerializable)this.Location).WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteEndElement();
        }

	  #endregion
   }
}
