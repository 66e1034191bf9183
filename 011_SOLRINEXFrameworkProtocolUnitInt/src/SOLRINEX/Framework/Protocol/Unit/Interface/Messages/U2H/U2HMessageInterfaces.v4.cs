namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    /// <summary>
    /// Read side of the v4 U2HAutoCalibDataReadyMessage (a timestamp only).
    /// </summary>
    public interface IU2HAutoCalibDataReadyMessage : IU2HMessage
    {
    }

    /// <summary>
    /// Read side of the v4 U2HKeepAliveMessage (no data).
    /// </summary>
    public interface IU2HKeepAliveMessage : IU2HMessage
    {
    }

    /// <summary>
    /// Read side of the v4 U2HModemHWResetMessage (a timestamp only).
    /// </summary>
    public interface IU2HModemHWResetMessage : IU2HMessage
    {
    }
}
