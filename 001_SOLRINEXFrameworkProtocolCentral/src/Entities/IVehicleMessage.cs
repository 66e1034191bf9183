namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    /// <summary>
    /// <para>Description      : Entity containing information about vehicle.</para>
    /// </summary>
    public interface IVehicleMessage : IEntityMessage
    {
    }
}
