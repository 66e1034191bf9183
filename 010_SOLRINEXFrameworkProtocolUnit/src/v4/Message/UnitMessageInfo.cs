/*
 * Ties a unit command to the v4_6xxx major version, so messages built with this info carry that
 * version and the given command.
 */
#region USING DIRECTIVES

using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Message;

#endregion


namespace SOLRINEX.Framework.Protocol.Unit.v4.Message
{
    public class UnitMessageInfo : BaseUnitMessageInfo
    {
        #region CONSTRUCTORS

        public UnitMessageInfo(IBaseUnitCommand cmd)
            : base(MajorVersionType.v4_6xxx, cmd)
        { }

        #endregion

    }
}
