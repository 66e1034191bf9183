/*
 * Combinable command flags; for example, SoftwareReset | Calibration gives 5, and None (0) means
 * no command.
 */
using System;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks
{
    [Flags]
    public enum UnitCommand
    {
        None = 0,
        SoftwareReset = 1,
        Calibration3D = 2,
        Calibration = 4,
        ResetBuffer = 256
    }
}
