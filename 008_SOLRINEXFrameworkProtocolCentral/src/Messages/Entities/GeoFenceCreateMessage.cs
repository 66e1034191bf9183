/*
 * Builds the geofence add message: each constructor passes the GeoFence.Add type name and id and a
 * true flag to the GeoFenceMessage base, with either a data wrapper or a raw byte buffer.
 */
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Messages.Entities
{
    public class GeoFenceCreateMessage : GeoFenceMessage, IGeoFenceCreateMessage, IGeoFenceMessage
    {
        public GeoFenceCreateMessage()
            : this((IGeoFenceDataWrapper)null) 
        { }

        public GeoFenceCreateMessage(IGeoFenceDataWrapper data)
            : base(((IMessageInfo)GeoFence.Add).MessageTypeName, ((IMessageInfo)GeoFence.Add).MessageTypeId, data, true) 
        { }

        public GeoFenceCreateMessage(byte[] bytarMsgBuffer) 
            : base(((IMessageInfo)GeoFence.Add).MessageTypeName, ((IMessageInfo)GeoFence.Add).MessageTypeId, bytarMsgBuffer, true) 
        { }
    }
}
