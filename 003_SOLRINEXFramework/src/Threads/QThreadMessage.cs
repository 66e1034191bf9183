/*
 * A serializable message holding a numeric Id, two untyped payloads and its UTC creation time. The
 * constants reserve low ids for control and loopback messages and mark a user range.
 */
using System;

namespace SOLRINEX.Framework.Threads
{
    [Serializable]
    internal class QThreadMessage
        : IQThreadMessage
    {
        #region Const declaration(s).

        public const int MSGID_NONE = 0;
        public const int MSGID_STOP = 1;
        public const int MSGID_PAUSE = 2;
        public const int MSGID_WAKEABLE_WAIT = 3;

        public const int MSGID_LOOPBACK = 1001;
        public const int MSGID_LOOPBACK_ACK = 1002;

        /// <summary>
        /// User ids belong between MSGID_USER_MIN and MSGID_USER_MAX; nothing here checks Id
        /// against them.
        /// </summary>
        public const int MSGID_USER_MIN = 1024;
        public const int MSGID_USER_MAX = 1000000;

        #endregion // Const declaration(s).


        #region Fiels declaration(s).

        /// <summary>
        /// Stamped once when the object is created and read-only afterwards.
        /// </summary>
        private readonly DateTime m_dtInitTime = DateTime.UtcNow;

        #endregion // Fiels declaration(s).


        #region Public properties.

        public int Id { get; set; }
        public object ObjA { get; set; }
        public object ObjB { get; set; }

        public DateTime InitTime
        {
            get { return m_dtInitTime; }
        }

        #endregion // Public properties.


        #region Constructor(s).

        public QThreadMessage(int iMsgId, object oA = null, object oB = null)
            : base()
        {
            Id = iMsgId;
            ObjA = oA;
            ObjB = oB;
        } // QThreadMessage().

        #endregion // Constructor(s).
    } // QThreadMessage.
} // namespace SOLRINEX.Framework.Threads.
