#region Using Directives

using SOLRINEX.Framework.Protocol.Central.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Message;

#endregion

namespace SOLRINEX.Framework.Protocol.Central.Messages
{
    /// <summary>
    /// Message type ids in this group presumably combine this offset with each member's Offset
    /// value.
    /// </summary>
    [Offset(0x20000)]
    public static class AddOns
    {
        /// <summary>
        /// Defines message structure for "AddOnAdd" message.
        /// </summary>
        [Offset(1)]
        public static readonly ICentralMessageInfo Add;

        /// <summary>
        /// Defines message structure for "AddOnRemove" message.
        /// </summary>
        [Offset(2)]
        public static readonly ICentralMessageInfo Remove;

        static AddOns()
        {
            // FillFields is expected to populate the readonly Add and Remove entries, which would
            // otherwise stay null.
            CentralMessageInfo.FillFields();
        }
    }
}
