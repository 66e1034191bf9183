/*
 * Ties the add-on message layout of AddOnMessage to the Add entry of AddOns by passing that
 * entry's type name and id to each of three constructors: empty, from add-on and OU values, or
 * parsed from a byte buffer.
 */
#region Using Directives

using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages;
using SOLRINEX.Framework.Protocol.Central.Message;

#endregion

namespace SOLRINEX.Framework.Protocol.Central.Messages
{
    public class AddOnAddMessage : AddOnMessage, IAddOnAddMessage
    {
        public AddOnAddMessage() : base(AddOns.Add.MessageTypeName, AddOns.Add.MessageTypeId)
        {
        }

        public AddOnAddMessage(int addOn, int ou) : base(
            AddOns.Add.MessageTypeName, AddOns.Add.MessageTypeId, addOn, ou)
        {
        }

        public AddOnAddMessage(byte[] bytarMsgBuffer) : base(
            AddOns.Add.MessageTypeName, AddOns.Add.MessageTypeId, bytarMsgBuffer)
        {
        }
    }
}
