using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v4.Commands;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    /// <summary>
    /// Notice from the unit that auto-calibration data is ready; the message carries only a
    /// timestamp.
    /// </summary>
    public class U2HAutoCalibDataReadyMessage : U2HDefaultMessage,
                                                IU2HAutoCalibDataReadyMessage
    {
        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.AutoCalibDataReady.Command;

        //Void Constructor
        public U2HAutoCalibDataReadyMessage()
            : this(0, DateTime.Now)
        {

        }

        //Full Constructor
        public U2HAutoCalibDataReadyMessage(UInt32 uiUnitId, DateTime dtTimeStamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength, dtTimeStamp)
        {

        }

        /// <summary>
        /// Builds the message from a buffer received from the unit.
        /// </summary>
        public U2HAutoCalibDataReadyMessage(byte[] bytarResetMessage) :
            base(COMMAND, bytarResetMessage)
        {
        }

        #region IXmlSerializable Members

        /// <summary>
        /// This method should read the parameters
        /// from a xml stream produced by WriteXml.
        /// 
        /// Precondition:  INode is waiting on the
        /// proper Element Name.
        /// 
        /// Postcondition: INode has totally read
        /// All parameters for its proper member variables
        /// and the INode is pointing at the next Proper Element "Tag"
        /// "<ClassName" as indicated to it.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The method should take in values from
        /// its member variables and write its parameters
        /// out to an xml stream as attributes.
        /// 
        /// Precondition:  XMLWriter is pointing
        /// at where we need data from the member variables
        /// and we will write out.
        /// 
        /// Postcondition: The XMLWriter "Tag" (Data) is finished
        /// and the XMLWriter can now serialize more ISerializable objects "Tags" (Data)
        /// if needed.</summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(Command.Name);
            // ToString drops the sub-second part and the DateTimeKind, so a time read back from
            // XML can differ from the original.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
        #endregion
    }
}
