/*
 * Firmware 5623 set: adds four parameters after v5612 and overrides how raw parameter bytes become
 * a display value. The override checks the byte count against MaxByteCount, then switches on
 * ParamType. Integers are read big-endian, strings are ASCII cut at the first NUL and trimmed, and
 * UInt16 arrays become comma-separated text. Any failure is rethrown as a
 * SOLRINEXProtocolException carrying the raw bytes, and later levels inherit this override.
 */
using System;
using System.Linq;
using System.Text;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5623 {
    public class UnitParameters : v5.v5612.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5623;
            AddParameter(UnitParameterFactory.Factory.RfSeatbeltSensorInstalled);
            AddParameter(UnitParameterFactory.Factory.PsMinimumSpeedForQuery);
            AddParameter(UnitParameterFactory.Factory.PsDecelerationDeltaForQuery);
            AddParameter(UnitParameterFactory.Factory.EcmParametersToSend);
        }

        public override object GetParamFormatedValueByOffsetAndData(IUnitParameter unitParameter, byte[] data) {
            // Shorter data passes this check; too few bytes for the type then fail inside the
            // switch and are rewrapped below.
            if (unitParameter.MaxByteCount < data.Length) {
                throw new SOLRINEXProtocolException(string.Format("Parameter {0} data length is longer than the parameter's MaxByteCount of {1}", unitParameter.Name, unitParameter.MaxByteCount), data);
            }

            try {
                switch (unitParameter.ParamType) {
                    case ParameterType.UInt8:
                        return data[0];
                    case ParameterType.Int8:
                        return (sbyte)data[0];
                    case ParameterType.Int16:
                        // Reversing reads the data as big-endian on a little-endian host:
                        // {0x01,0x02} becomes {0x02,0x01}, which is read as 0x0102 = 258.
                        return BitConverter.ToInt16(Enumerable.Reverse(data).ToArray(), 0);
                    case ParameterType.UInt16:
                        return BitConverter.ToUInt16(Enumerable.Reverse(data).ToArray(), 0);
                    case ParameterType.Int32:
                        return BitConverter.ToInt32(Enumerable.Reverse(data).ToArray(), 0);
                    case ParameterType.UInt32:
                        return BitConverter.ToUInt32(Enumerable.Reverse(data).ToArray(), 0);
                    case ParameterType.Int64:
                        return BitConverter.ToInt64(Enumerable.Reverse(data).ToArray(), 0);
                    case ParameterType.String:
                        // Example: the bytes of "AB\0\0" decode, are cut at the NUL, and give
                        // "AB"; Trim also strips surrounding whitespace.
                        var sTemp = Encoding.ASCII.GetString(data);
                        var iEndIndex = sTemp.IndexOf('\0');
                        if (iEndIndex > -1) {
                            sTemp = sTemp.Substring(0, iEndIndex);
                        }

                        return sTemp.Trim();
                    case ParameterType.ArrayOfUInt16:
                        // The cast requires the parameter object to be a
                        // UnitParameterArrayOfUShort, otherwise the cast exception is rewrapped
                        // below; {1,2,3} yields "1,2,3", and null yields an empty string.
                        var paramArray = ((UnitParameterArrayOfUShort)unitParameter).ValueOf(data);
                        if (paramArray != null) {
                            var sbTemp = new StringBuilder();
                            for (var i = 0; i < paramArray.Length; i++) {
                                if (i > 0) {
                                    sbTemp.Append(",");
                                }

                                sbTemp.Append(paramArray[i]);
                            }

                            return sbTemp.ToString();
                        }

                        return "";
                }
            } catch (Exception e) {
                // BitConverter.ToString writes the raw bytes into the message as hex pairs, for
                // example "01-02".
                throw new SOLRINEXProtocolException(string.Format("Parameter {0} Value {1}({2}) is not valid {3} ", unitParameter.Name, BitConverter.ToString(data), unitParameter.ParamType, e.Message), data);
            }

            // Reached only when ParamType matches no case, since every case returns; no data is
            // attached here.
            throw new SOLRINEXProtocolException(string.Format("Parameter {0} Type is not valid ({1})", unitParameter.Name, unitParameter.ParamType), (byte[])null);
        }
    }
}
