/*
 * Serves as the base for v5 minor versions. It passes the version data and read range straight to
 * BaseMinorVersion and adds a second read range, which is taken from the unit parameter factory
 * each time it is read.
 */
using System;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;

namespace SOLRINEX.Framework.Protocol.Unit.v5
{
    public abstract class V5BaseMinorVersion : BaseMinorVersion, IV5MinorVersion
    {
        public V5BaseMinorVersion(string sFWFormattedVer, int iFWVer, DateTime dtVerTimestamp, int iReadAddressStart, int iReadAddressEnd)
            : base(sFWFormattedVer, iFWVer, dtVerTimestamp, iReadAddressStart, iReadAddressEnd)
        { }

        public int InternalReadAddressStart
        {
            get
            {
                return Parameters.UnitParameterFactory.Factory.SessionCurrentScore.StartAddress;
            }
        }

        public int InternalReadAddressEnd
        {
            get
            {
                // The end is one past the last byte of CSQValue3; for example, a start of 0x100
                // with MaxByteCount 4 gives 0x104.
                return Parameters.UnitParameterFactory.Factory.CSQValue3.StartAddress +
                       Parameters.UnitParameterFactory.Factory.CSQValue3.MaxByteCount;
            }
        }
    }
}
