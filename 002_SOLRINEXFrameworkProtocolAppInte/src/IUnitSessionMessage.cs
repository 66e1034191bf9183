namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit
{
    /// <summary>
    /// Unit message sent inside a unit session: the trip plus the session sequential number.
    /// </summary>
    public interface IUnitSessionMessage : IUnitTripMessage
    {
        int UnitSessionSN { get; }

        bool IsUnitSessionSNValid { get; }
    }
}
