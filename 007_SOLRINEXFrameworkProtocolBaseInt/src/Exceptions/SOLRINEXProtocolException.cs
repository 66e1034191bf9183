/*
 * Protocol exception that keeps the raw message bytes and appends them in hex to its Message text.
 */
using System;
using SOLRINEX.Framework.Exceptions;
namespace SOLRINEX.Framework.Protocol.Base.Interface.Exceptions
{
    public class SOLRINEXProtocolException : SOLRINEXException
    {
        public byte[] Buffer { get; private set; }

        public SOLRINEXProtocolException(string sMsg, byte[] msgBuffer)
            : this(sMsg, msgBuffer, null)
        {
        }

        public SOLRINEXProtocolException(string sMsg, byte[] msgBuffer, Exception eInner)
            : base(sMsg, eInner)
        {
            // The array reference is kept, not copied, so later changes to it show in Message.
            Buffer = msgBuffer;
        }

        /// <summary>
        /// This constructor leaves Buffer null, so Message ends in "Buffer=0XNull".
        /// </summary>
        public SOLRINEXProtocolException(string sMsg)
            : base(sMsg)
        {
        }

        public override string Message
        {
            get
            {
                string sBuffer = "Null";
                if (Buffer != null)
                {
                    // BitConverter yields "01-AB" for bytes {0x01, 0xAB}; removing dashes gives
                    // "text: Buffer=0X01AB".
                    sBuffer = BitConverter.ToString(Buffer).Replace("-", "");
                }

                return string.Format("{0}: Buffer=0X{1}", base.Message, sBuffer);
            }
        }


    }
}
