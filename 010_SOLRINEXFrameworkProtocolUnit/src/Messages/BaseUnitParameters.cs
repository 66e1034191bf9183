using System;
using System.Collections.Generic;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.Messages
{
    /// <summary>
    /// Unit parameter set kept three ways: all by upper-cased name, writable ones by name, and all
    /// by start address.
    /// </summary>
    public abstract class BaseUnitParameters : IUnitParameters
    {
        private readonly Dictionary<string, IUnitParameter> m_dictParams = new Dictionary<string, IUnitParameter>(); // we keep them in one collection but we can use different instances on each command
        private readonly Dictionary<string, IUnitParameter> m_dicWriteParams = new Dictionary<string, IUnitParameter>(); // we keep only write parameters in one collection but we can use different instances on each command
        private readonly Dictionary<int, IUnitParameter> m_dictParamsByAddress = new Dictionary<int, IUnitParameter>();

        #region Implementation of IUnitParameters

        public int ParamsAddressStart { get; protected set; }
        public int ParamsAddressEnd { get; protected set; }

        /// <summary>
        /// The firmware version whose parameter table this is (set by each release's table).
        /// </summary>
        public int CurrentFirmwareVersion { get; protected set; }

        public int MaxFirmwareVersion { get; protected set; }

        #endregion

        #region Object Lifecycle


        protected BaseUnitParameters(int iReadAddrStart, int iReadAddrEnd)
        {
            ParamsAddressStart = iReadAddrStart;
            ParamsAddressEnd = iReadAddrEnd;
        }


        #endregion //Object Lifecycle


        public void AddParameter(IUnitParameter param)
        {
            // Parameters sharing a start address or name overwrite each other, the last one added
            // wins.
            m_dictParamsByAddress[param.StartAddress] = param;
            string key = param.Name.ToUpper();
            m_dictParams[key] = param;
            // Only writable parameters go into the write table, so IsWriteParamSupported by name
            // depends on IsWritable at add time.
            if (param.IsWritable)
            {
                m_dicWriteParams[key] = param;
            }
        }

        protected void AddObsoleteParameter(string sParamName)
        {
            if (sParamName == null)
                return;
            var key = sParamName.ToUpper();
            // just remove the parameter from dictionaries 
            //   we keep the Parameter Address in the DictionaryByAddress 
            //   so we can identify the parameters and parse them correctly (It not supported just by the given Product)
            m_dictParams.Remove(key);
            // The address entry is kept so values read from that address can still be parsed.
            m_dicWriteParams.Remove(key);
        }

        protected void AddObsoleteParameter(IUnitParameter param)
        {
            if (param == null)
                return;
            AddObsoleteParameter(param.Name);
        }

        public IUnitParameter this[string sParamName]
        {
            get
            {
                if (string.IsNullOrEmpty(sParamName))
                {
                    return null;
                }
                IUnitParameter param;
                if (!m_dictParams.TryGetValue(sParamName.ToUpper(), out param))
                {
                    param = null;
                }
                return param;
            }
        }

        public bool IsParamSupported(string sParamName)
        {
            // Empty or null names are reported as unsupported rather than throwing.
            return !string.IsNullOrEmpty(sParamName) && m_dictParams.ContainsKey(sParamName.ToUpper());
        }

        public bool IsParamSupported(int iParamAddress)
        {
            // Obsolete parameters still count as supported by address.
            return m_dictParamsByAddress.ContainsKey(iParamAddress);
        }

        public IEnumerable<IUnitParameter> ListParameters()
        {
            return m_dictParams.Values;
        }

        public IUnitParameter GetParam(string sParamName)
        {
            // A null name throws here before the support check; unknown names raise
            // UnsupportedParameterException.
            string key = sParamName.ToUpper();
            if (IsParamSupported(key))
                return m_dictParams[key];
            else
                throw new UnsupportedParameterException(sParamName);
        }

        public IUnitParameter GetParam(int iParamAddress)
        {
            IUnitParameter param;
            if (m_dictParamsByAddress.TryGetValue(iParamAddress, out param))
            {
                return param;
            }
            else
                throw new UnsupportedParameterException(iParamAddress, (byte[])null);
        }

        public bool IsWriteParamSupported(string sParamName)
        {
            return !string.IsNullOrEmpty(sParamName) && m_dicWriteParams.ContainsKey(sParamName.ToUpper());
        }

        public bool IsWriteParamSupported(int iParamAddress)
        {
            // Checks support first so an unknown address returns false instead of GetParam
            // throwing.
            if (!IsParamSupported(iParamAddress))
                return false;
            var param = GetParam(iParamAddress);
            return param.IsWritable;
        }

        public IEnumerable<IUnitParameter> ListWriteParameters()
        {
            return m_dicWriteParams.Values;
        }

        public IUnitParameter GetWriteParam(string sParamName)
        {
            var param = GetParam(sParamName);
            // A known but read-only parameter also raises UnsupportedParameterException.
            if (!param.IsWritable)
                throw new UnsupportedParameterException(param);
            return param;
        }

        /// <summary>
        /// Turns a parameter's raw big-endian bytes into its value: a number for the integer
        /// types, text (up to the first NUL) for strings, else the bytes themselves.
        /// </summary>
        public virtual object GetParamFormatedValueByOffsetAndData(IUnitParameter unitParameter, byte[] data)
        {
            if (unitParameter.ParamType == ParameterType.String)
            {
                string sText = System.Text.Encoding.ASCII.GetString(data);
                int iEnd = sText.IndexOf('\0');
                return (iEnd > -1 ? sText.Substring(0, iEnd) : sText).Trim();
            }
            if (data.Length > 8 || unitParameter.ParamType == ParameterType.ArrayOfUShort)
                return data;
            long lValue = 0;
            foreach (byte b in data)
                lValue = (lValue << 8) | b;
            return lValue;
        }

        public IUnitParameter GetWriteParam(int iParamAddress)
        {
            var param = GetParam(iParamAddress);
            if (!param.IsWritable)
                throw new UnsupportedParameterException(param);
            return param;
        }

    }
}
