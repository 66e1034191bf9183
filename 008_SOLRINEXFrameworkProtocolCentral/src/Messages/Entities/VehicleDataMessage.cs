/*
 * Adds a vehicle data field named Data after the RootOU field of EntityMessage. The buffer
 * constructor registers Data and only then calls BufferToFields, so both fields are present for
 * the parse. For XML, the VehicleData category name is handed to the record's own read and write
 * methods after the entity part.
 */
#region Using Directives

using System.Xml;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities;
using SOLRINEX.Framework.Protocol.Central.Message.Field;

#endregion

namespace SOLRINEX.Framework.Protocol.Central.Messages.Entities
{
    public class VehicleDataMessage : EntityMessage
    {
        private const string XmlCategory = "VehicleData";

        protected VehicleDataMessage(string sName, int MsgTypeId) : this(sName, MsgTypeId, 0)
        {
        }

        protected VehicleDataMessage(string sName, int MsgTypeId, int rootOu) : base(
            sName, MsgTypeId, rootOu)
        {
            AddField(new MessageFieldVehicleData("Data"));
        }

        protected VehicleDataMessage(string sName, int MsgTypeId, byte[] bytarMsgBuffer)
            : base(sName, MsgTypeId, bytarMsgBuffer, 0)
        {
            AddField(new MessageFieldVehicleData("Data"));

            BufferToFields();
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + 227; }
        }

        public IVehicleData Data
        {
            get { return (IVehicleData) this["Data"].GetValue(); }
            set { ((MessageFieldVehicleData) this["Data"]).SetValue(value); }
        }

        public override void ReadXml(XmlReader reader)
        {
            // The base part runs first, so the entity part is consumed before the vehicle record
            // is read.
            base.ReadXml(reader);

            // Data hands out a copy, so the record is read into a new one and then stored.
            var data = new VehicleData();
            data.ReadXml(reader, XmlCategory);
            Data = data;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // Data must hold a VehicleData, because any other IVehicleData implementation makes
            // this cast throw InvalidCastException.
            var data = (VehicleData) Data;
            data.WriteXml(writer, XmlCategory);
        }
    }
}
