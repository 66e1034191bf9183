/*
 * Protocol exception that carries a uint unit id and rebuilds its Message from that id on every
 * read.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions
{
    public class UnknownUnitException : SOLRINEXProtocolException
    {
        private const string UnknownUnitMsg = "Unknown unit '{0}'";

        public uint UnitId { get; private set; }

        public UnknownUnitException(uint uiUnitId)
            : base(string.Empty, (byte[])null)
        {
            UnitId = uiUnitId;
        }

        /// <summary>
        /// The message ignores the string.Empty passed to the base constructor, so an id of 42
        /// yields Unknown unit '42'.
        /// </summary>
        public override string Message
        {
            get { return string.Format(UnknownUnitMsg, UnitId); }
        }
    }
}
