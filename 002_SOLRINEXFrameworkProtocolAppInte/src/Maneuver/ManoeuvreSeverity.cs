/*
 * Byte-coded severity scale. NONE is 255, so a zero-initialized value reads as GREEN; the
 * DefaultValue attribute does not change that.
 */
using System.ComponentModel;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver
{
    [DefaultValue(NONE)]
    public enum ManoeuvreSeverity : byte
    {
        NONE = 255,
        GREEN = 0,
        YELLOW = 2,
        RED = 3,
        Information = 4,
        Information_type2 = 5,
        Icon_And_Text_Warning = 6,
        Icon_And_Text_Warning_type2 = 7,
        UrgentWarning = 8
    }
}
