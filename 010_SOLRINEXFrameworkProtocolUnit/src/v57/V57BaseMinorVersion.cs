using System;
using SOLRINEX.Framework.Protocol.Base.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.v57.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v57
{
    /// <summary>
    /// This class represents all the things that are not 'message related'. It is the common
    /// abstract base for all v57 minor versions.
    /// </summary>
    public abstract class V57BaseMinorVersion : BaseMinorVersion, IV5MinorVersion
    {
        /// <summary>
        /// The primary constructor to use when creating a BaseMinorVersion object.
        /// </summary>
        /// <param name="sFWFormattedVer">The formatted FW version (for human readable strings).
        /// This is not used programatically, it is simply stored and accessable if a higher level
        /// wants to use it.</param>
        /// <param name="iFWVer">The actual numerical version. This is the value used by the higher
        /// level for indexing.</param>
        /// <param name="dtVerTimestamp">The release date of the FW</param>
        /// <param name="iReadAddressStart">The first unit memory address the data that can be read from.</param>
        /// <param name="iReadAddressEnd">The last unit memory address the data that can be read from</param>
        public V57BaseMinorVersion(string sFWFormattedVer, int iFWVer, DateTime dtVerTimestamp, int iReadAddressStart, 
            int iReadAddressEnd)
            : base(sFWFormattedVer, iFWVer, dtVerTimestamp, iReadAddressStart, iReadAddressEnd)
        {
        }

        /// <summary>
        /// The actual address to read the first piece of data from. This may not be the same
        /// as what the GUI wants to read from, but is the same as what the unit HW wants to send.
        /// </summary>
        public int InternalReadAddressStart
        {
            // Comes from the shared parameter factory, not from the constructor's read range, so
            // it can differ from the start address passed to the base class.
            get { return UnitParameterFactory.Factory.SessionCurrentScore.StartAddress; }
        }

        /// <summary>
        /// The actual address to read the last piece of data from. This may not be the same
        /// as what the GUI wants to read from, but is the same as what the unit HW wants to send.
        /// </summary>
        public int InternalReadAddressEnd
        {
            // One past the last byte of CSQValue3: its start address plus its maximum byte count.
            // For example, a start of 0x100 with a count of 4 gives 0x104. The value depends on
            // the factory's parameters, not on this version's read range.
            get { return UnitParameterFactory.Factory.CSQValue3.StartAddress + UnitParameterFactory.Factory.CSQValue3.MaxByteCount ; }
        }
    }
}
