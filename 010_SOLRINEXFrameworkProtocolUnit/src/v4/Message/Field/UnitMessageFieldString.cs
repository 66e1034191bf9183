#region Using

using SOLRINEX.Framework.Protocol.Base.Message.Field;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    /// <summary>
    /// Fixed-size text field; every unit field type below stores its value as text of a set length.
    /// </summary>
    public class UnitMessageFieldString : MessageFieldString
    {
        #region Constructor

        public UnitMessageFieldString(string sName, short shSize, short shMaxSize)
            : base(sName, shSize, shMaxSize)
        {
        }


        /// <summary>
        /// The field takes the value's length, at most the size given here.
        /// </summary>
        public UnitMessageFieldString(string sName, short shMaxSize, string sValue)
            : base(sName, shMaxSize, sValue, false)
        {
        }

        #endregion
    }
}
