/*
 * Gathers the v4 and v5 message tables and the general bulk message info into one shared instance;
 * the private constructor makes Messages the only one.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Messages.General;

namespace SOLRINEX.Framework.Protocol.Unit.Factory
{
    public class UnitMessages
    {
        public readonly SOLRINEX.Framework.Protocol.Unit.v4.MajorVersionMessages v4 = SOLRINEX.Framework.Protocol.Unit.v4.MajorVersionMessages.Messages;
        public readonly SOLRINEX.Framework.Protocol.Unit.v5.MajorVersionMessages v5 = SOLRINEX.Framework.Protocol.Unit.v5.MajorVersionMessages.Messages;
        /// <summary>
        /// 通用消息
        /// </summary>
        public readonly IUnitMessageInfo Bulk = UnitBulkMessage.MessageInfo;

        private UnitMessages()
        { }
        /// <summary>
        /// Built once when the class is first used; its fields take the version tables' shared
        /// Messages instances.
        /// </summary>
        public static readonly UnitMessages Messages = new UnitMessages();

    }
}
