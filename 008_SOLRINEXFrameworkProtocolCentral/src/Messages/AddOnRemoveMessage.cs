/*
 * Ties the add-on message layout of AddOnMessage to the Remove entry of AddOns by passing that
 * entry's type name and id to each of three constructors: empty, from add-on and OU values, or
 * parsed from a byte buffer.
 */
#region Using Directives

using SOLRINEX.Framework.Protocol.Central.Interface.Messages;
using SOLRINEX.Framework.Protocol.Central.Message;

#endregion

namespace SOLRINEX.Framework.Protocol.Central.Messages
{
    public class AddOnRemoveMessage : AddOnMessage, IAddOnRemoveMessage
    {
        public AddOnRemoveMessage()
            : base(AddOns.Remove.MessageTypeName, AddOns.Remove.MessageTypeId)
        {
        }

        public AddOnRemoveMessage(int addOn, int ou)
            : base(AddOns.Remove.MessageTypeName, AddOns.Remove.MessageTypeId, addOn, ou)
        {
        }

        public AddOnRemoveMessage(byte[] bytarMsgBuffer)
            : base(AddOns.Remove.MessageTypeName, AddOns.Remove.MessageTypeId, bytarMsgBuffer)
        {
        }
    }
}
