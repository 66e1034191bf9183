namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit
{
    /// <summary>
    /// Marks a unit message that reports where the unit was.
    /// </summary>
    public interface ILocationMessage : IUnitMessage
    {
    }
}
