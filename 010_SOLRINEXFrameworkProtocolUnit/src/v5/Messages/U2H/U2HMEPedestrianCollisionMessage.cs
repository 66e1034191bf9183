/*
 * Wraps one command's message: a session number, a device number, a speed byte and a
 * low-visibility byte followed by location data. These are kept as named fields and re-encoded
 * into the message buffer after each change. An instance is built from values, or from a received
 * byte array that is length-checked and then decoded into the fields, and ReadXml can then
 * overwrite it. WriteXml emits the element, attributes and nested location element that ReadXml
 * reads back. Validity also requires the location's timestamp to be valid.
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
   public class U2HMEPedestrianCollisionMessage : BaseU2HMessage, IU2HMEPedestrianCollisionMessage
   {
	  /// <summary>
	  /// Shared by both constructors to tag the message, and its Name is the XML element written
	  /// and read for this message.
	  /// </summary>
	  private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.MEPedestrianCollision.Command;

	  /// <summary>
	  /// Payload length is one byte more than the summed field sizes; it is passed as Int16 to the
	  /// base and added to base.ConstantSize to give the minimum accepted buffer length.
	  /// </summary>
	  protected static readonly int UNIT_U2HCMD_ME_FORWARD_COLLISION_MESSAGE_SIZE = 1 + Fields.SSN.Size + Fields.MEDeviceNum.Size + Fields.MESpeed.Size + Fields.MELowVisibility.Size + Fields.LocationData.Size;
	
	#region Properties
		  public Byte MESpeed
		  {
			 get { return (Byte)this[Fields.MESpeed.Name].GetValue(); }
			 // Private, so only ReadXml can change this value; calling FieldsToBuffer right after
			 // SetValue keeps the encoded buffer in step with the field.
			 private set
			 {
				((UnitMessageFieldByte)this[Fields.MESpeed.Name]).SetValue(value);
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
			 // The field holds a ushort, widened here to Int32 through Convert.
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
      /// All values are zero and the location is null.
      /// </summary>
      public U2HMEPedestrianCollisionMessage()
            : this(0, 0, 0, 0, 0, null)
      {
      }

      public U2HMEPedestrianCollisionMessage(UInt32 uiUnitId, UInt16 unitSessionNumber, Byte medevnum, Byte mespeed, Byte melowvisibility, ILocation location)
              : base(COMMAND, (Int16)UNIT_U2HCMD_ME_FORWARD_COLLISION_MESSAGE_SIZE, uiUnitId, false)
      {

         // Fields are added in the same order as in the byte-array constructor, and both lists
         // must change together.
         AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
         AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name, medevnum));
         AddField(new UnitMessageFieldByte(Fields.MESpeed.Name, mespeed));
         AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name, melowvisibility));
         AddField(new LocationDataField(Fields.LocationData.Name, location));

         // Encodes the field values once all fields exist, so the buffer reflects the constructor
         // arguments.
         FieldsToBuffer();
      }

      public U2HMEPedestrianCollisionMessage(Byte[] memessage)
         : base(COMMAND, memessage, false)
      {
         // The check comes before any field is added, so a short buffer throws without decoding.
         // ConstantSize includes the base part, not just this message's payload.
         if (memessage.Length < ConstantSize)
         {
            throw new SOLRINEXProtocolException("Buffer length is to short", memessage);
         }
         AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
         AddField(new UnitMessageFieldByte(Fields.MEDeviceNum.Name));
         AddField(new UnitMessageFieldByte(Fields.MESpeed.Name));
         AddField(new UnitMessageFieldByte(Fields.MELowVisibility.Name));
         AddField(new LocationDataField(Fields.LocationData.Name));

         // Fills the fields from the received bytes; without it the getters would return the
         // fields' initial values.
         BufferToFields();
      }

		public override Int32 ConstantSize
      {
		  get { return base.ConstantSize + UNIT_U2HCMD_ME_FORWARD_COLLISION_MESSAGE_SIZE; }
      }

		public override bool IsValid
      {
		  // A message counts as valid only if the base accepts it and the location reports a valid
		  // timestamp.
		  get { return base.IsValid && IsValidTimeStamp; }
      }
	#endregion

	#region Functions
         public DateTime TimeStamp
         {
            get { return Location.Timestamp; }
            // Reassigning through the private Location setter is what triggers FieldsToBuffer, so
            // the new timestamp reaches the encoded buffer.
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
			 // Each assignment re-encodes the buffer. The session value is parsed as Int32 and
			 // then cut to 16 bits, while Byte.Parse throws for text such as "300".
			 UnitSessionSN =  Int32.Parse(reader.GetAttribute(Fields.SSN.Name));
			 MEDeviceNumber = Byte.Parse(reader.GetAttribute(Fields.MEDeviceNum.Name));
			 MESpeed = Byte.Parse(reader.GetAttribute(Fields.MESpeed.Name));
			 MELowVisibility = Byte.Parse(reader.GetAttribute(Fields.MELowVisibility.Name));


			 reader.ReadToElement(Fields.LocationData.Name);
			 // A fresh Location reads its own XML, and the assignment re-encodes the buffer.
			 Location loc = new Location(); loc.ReadXml(reader);
			 Location = loc;
		  }

		public override void WriteXml(XmlWriter writer)
        {
			base.WriteXml(writer);
			// The element layout here must stay the same as what ReadXml expects, or read-back
			// fails.
			writer.WriteStartElement(COMMAND.Name);
			writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
			writer.WriteAttributeString(Fields.MEDeviceNum.Name, MEDeviceNumber.ToString());
			writer.WriteAttributeString(Fields.MESpeed.Name, MESpeed.ToString());
			writer.WriteAttributeString(Fields.MELowVisibility.Name, MELowVisibility.ToString());


			// The location writes its own content inside a LocationData element, which ReadXml
			// moves to before reading.
			writer.WriteStartElement(Fields.LocationData.Name);
			((IXmlSerializable)this.Location).WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteEndElement();
        }

	  #endregion
   }
}
