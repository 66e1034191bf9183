/*
 * Holds a unit identifier as six zero-padded decimal digits, not hex like the numeric fields.
 * UIntToString writes the text and GetValue parses it back as a uint.
 */
#region Using

using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message.Field
{
    public class UnitIdField : UnitMessageFieldString
    {
        #region Constants

        public const string NAME = "UnitID";

        #endregion

        #region Constructor

        public UnitIdField() : this(0)
        {

        }

        public UnitIdField(uint uiId)
            : base(NAME, SIZE, UIntToString(uiId))
        {
        }

        public const short SIZE = 6;

        #endregion



        public override object GetValue()
        {
            // Convert.ToUInt32 without a base parses decimal, which matches UIntToString; for
            // example, "004321" gives 4321.
            return Convert.ToUInt32((string)base.GetValue());
        }


        public void SetValue(uint uiUnitId)
        {
            base.SetValue(UIntToString(uiUnitId), false);
        }


        private static string UIntToString(uint uiUnitId)
        {
            // The format pads with leading zeros to six digits, so 4321 becomes "004321".
            return string.Format("{0:000000}", uiUnitId);
        }
    }
}
