using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit
{
    /// <summary>
    /// One firmware release: its formatted and numeric version, readable memory
    /// range and the two message tables the derived release sets up in its constructor.
    /// </summary>
    public abstract class BaseMinorVersion : IMinorVersion
    {
        #region Object Lifecycle

        protected BaseMinorVersion(string sFWFormattedVer, int iFWVer, DateTime dtVerTimestamp, int iReadAddressStart,
            int iReadAddressEnd)
        {
            FormattedFirmwareVersion = sFWFormattedVer;
            FirmwareVersion = iFWVer;
            ReadAddressStart = iReadAddressStart;
            ReadAddressEnd = iReadAddressEnd;
        }

        #endregion //Object Lifecycle

        #region Implementation of IMinorVersion

        public string FormattedFirmwareVersion { get; private set; }
        public int FirmwareVersion { get; private set; }
        public int ReadAddressStart { get; private set; }
        public int ReadAddressEnd { get; private set; }

        public IH2UMessages H2UMessages { get; protected set; }
        public IU2HMessages U2HMessages { get; protected set; }

        /// <summary>
        /// The parameters belong to the H2U table, which builds the read and write messages.
        /// </summary>
        public IUnitParameters UnitParameters
        {
            get { return H2UMessages != null ? H2UMessages.UnitParameters : null; }
        }

        #endregion
    }
}
