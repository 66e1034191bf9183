/*
 * Keeps a static registry of application message descriptions, indexed both by numeric type id and
 * by type name, so callers can find a message's info from either key. Names are stored and looked
 * up trimmed and upper-cased, so name lookup ignores case and surrounding spaces. Lookups return
 * null rather than throwing when nothing matches.
 */
using System;
using System.Collections.Generic;

using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages
{
    internal class AppMessagesInfoContainer
    {
        /// <summary>
        /// Builds the info object, registers it under both keys, and returns it so the caller can
        /// keep a reference.
        /// </summary>
        internal static IAppMessageInfo Add(BaseAppMessageCategory category, UInt16 usMsgId, string sMsgName, params object[] args)
        {
            AppMessageInfo appMsgInfo = new AppMessageInfo(category, usMsgId, sMsgName, args);
            Add(appMsgInfo);
            return appMsgInfo;
        }

        /// <summary>
        /// Uses Dictionary.Add, so a repeated type id or normalized name throws ArgumentException.
        /// </summary>
        internal static void Add(IAppMessageInfo msgInfo)
        {
            m_dicMsgTypeId.Add(msgInfo.MessageTypeId, msgInfo);
            m_dicMsgType.Add(msgInfo.MessageTypeName.Trim().ToUpper(), msgInfo);
        }

        internal static IAppMessageInfo Get(int iMsgTypeId)
        {
            IAppMessageInfo msgInfo = null;
            if (m_dicMsgTypeId.TryGetValue(iMsgTypeId, out msgInfo))
            {
                return msgInfo;
            }

            return null;
        }

        /// <summary>
        /// Null or empty input returns null, and " bulk " is looked up as "BULK".
        /// </summary>
        internal static IAppMessageInfo Get(string sMsgType)
        {
            if (string.IsNullOrEmpty(sMsgType))
            {
                return null;
            }

            sMsgType = sMsgType.Trim().ToUpper();

            IAppMessageInfo msgInfo = null;
            if (m_dicMsgType.TryGetValue(sMsgType, out msgInfo))
            {
                return msgInfo;
            }

            return null;
        }

        private static readonly Dictionary<int, IAppMessageInfo> m_dicMsgTypeId = new Dictionary<int, IAppMessageInfo>();
        private static readonly Dictionary<string, IAppMessageInfo> m_dicMsgType = new Dictionary<string, IAppMessageInfo>();
    }
}
