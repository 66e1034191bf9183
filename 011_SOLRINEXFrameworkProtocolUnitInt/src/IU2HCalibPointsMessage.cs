namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HCalibPointsMessage : IU2HMessage
    {
        short Data { get; }

        /// <summary>
        /// Calibration data Points
        /// all possible calibration points
        /// period of [0.2] sec
        /// </summary>
        short[][] CalibPoints { get; }
    }
}
