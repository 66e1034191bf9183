using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v4.Commands;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    /// <summary>
    /// Acknowledgement from the unit; AckCommand carries the byte value of the command being
    /// acknowledged.
    /// </summary>
    public class U2HAckMessage : U2HAbstractDataMessage, IU2HAckMessage
    {
        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Ack.Command;

        /// <summary>
        /// The parameterless form builds unit id 0 with AckCommand 0, and ReadXml then fills in the
        /// values.
        /// </summary>
        public U2HAckMessage()
            : this(0, 0)
        {
        }

        public U2HAckMessage(UInt32 uiUnitId, byte byteAckMessage) : base(COMMAND, uiUnitId, byteAckMessage)
        {
        }

        public U2HAckMessage(byte[] bytarAckMessage) :
            base(COMMAND, bytarAckMessage)
        {
        }

        #region Data Accessors
        public byte AckCommand
        {
            get { return Data; }
            private set { Data = value; }
        }
        #endregion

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
            // Expects the Ack child element right after the base element, in the order WriteXml
            // writes them.
            reader.ReadToElement(COMMAND.Name);
            // byte.Parse throws if the attribute is missing or holds a value outside 0 to 255.
            AckCommand = byte.Parse(reader.GetAttribute("AckCommand"));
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

            // The child element is named after the command ("Ack") so that ReadXml can find it.
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString("AckCommand", AckCommand.ToString());
            writer.WriteEndElement();
        }
        #endregion
    }
}
