using System;

using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message.Param
{
    internal class UnitParameterArrayOfUShort : BaseUnitParameter
    {
        /// <summary>
        /// Creates an internal-only unit parameter of array of ushort type.
        /// </summary>
        /// <param name="paramName">Parameter name</param>
        /// <param name="startAddress">Unit address from which the parameter starts</param>
        /// <param name="byteCount">How many bytes does the parameter require</param>
        /// <param name="isWritable">Set whether the parameter is Read/Write or Read only param</param>
        /// <param name="securityLevel">The parameter's security level - determines write permissions</param>
        /// <param name="isDBPersistence">At unit params update mode, determines whether the updated param will be saved to SOLRINEX's DB</param>
        public static UnitParameterArrayOfUShort CreateInternal(string paramName, int startAddress, short byteCount, bool isWritable = false, ParameterSecurityLevel securityLevel = ParameterSecurityLevel.Level_50, bool isDBPersistence = false)
        {
            return new UnitParameterArrayOfUShort(paramName, startAddress, byteCount, isWritable, securityLevel, true, isDBPersistence);
        }

        /// <summary>
        /// Constructor of unit parameter of array of ushort type.
        /// </summary>
        /// <param name="paramName">Parameter name</param>
        /// <param name="startAddress">Unit address from which the parameter starts</param>
        /// <param name="byteCount">How many bytes does the parameter require</param>
        /// <param name="isWritable">Set whether the parameter is Read/Write or Read only param</param>
        /// <param name="securityLevel">The parameter's security level - determines write permissions</param>
        /// <param name="isInternal">Sets whether the parameter will be exposed to other systems or is internal-only</param>
        /// <param name="isDBPersistence">At unit params update mode, determines whether the updated param will be saved to SOLRINEX's DB</param>
        /// <param name="autoHealingEnabled">At unit params update mode, determines whether the Auto Healing mechanism will be activated on the param</param>
        public UnitParameterArrayOfUShort(string paramName, int startAddress, short byteCount,
            bool isWritable = false, ParameterSecurityLevel securityLevel = ParameterSecurityLevel.Level_50,
            bool isInternal = false, bool isDBPersistence = true, bool autoHealingEnabled = false)
            : base(paramName, startAddress, isWritable, isInternal, isDBPersistence, autoHealingEnabled, byteCount, 0, UInt16.MaxValue, securityLevel)
        {
            // Intentionally do nothing
        }

        public override ParameterType ParamType { get { return ParameterType.ArrayOfUShort; } }

        /// <summary>
        /// Return the actual amount of bytes needed for the passed-in parameter
        /// </summary>
        /// <param name="oValue">Param value</param>
        /// <returns>The actual amount of bytes needed</returns>
        public override short ActualByteCount(object oValue)
        {
            return MaxByteCount;
        }

        /// <summary>
        /// Checks whether the passed-in value is valid value for the current param
        /// </summary>
        /// <param name="value">Param value</param>
        /// <returns>Whether passed-in param is valid</returns>
        public override bool IsValid(object value)
        {
            // Valid when the value fits in MaxByteCount bytes: a ushort[] needs two bytes per
            // element, a byte[] one byte per element. Shorter values are accepted because ToBuffer
            // zero-pads them.
            if ((value is ushort[] && (((ushort[])value).Length * 2) <= MaxByteCount) || (value is byte[] && ((byte[])value).Length <= MaxByteCount))
                return true;

            // Any other value is treated as comma-separated text, so only the number of items is
            // checked, not whether each parses. An empty string still splits into one item.
            var sValue = string.Concat(value);
            var sBuffer = sValue.Split(new[] { ',' });

            // Example: with MaxByteCount 8, up to four comma-separated items are valid.
            return sBuffer.Length <= (MaxByteCount / 2);
        }

        /// <summary>
        /// Convert the passed-in object to buffer
        /// </summary>
        /// <param name="oValue">The param value</param>
        /// <returns>The value as buffer</returns>
        public override byte[] ToBuffer(object oValue)
        {
            if (oValue == null)
                return null;

            // Used in case the data in the buffer is less then allowed (or even empty).
            var buffer = new byte[MaxByteCount];

            if (oValue is ushort[])
            {
                var indxInBuffer = (short)0;
                foreach (var ushortValue in ((ushort[])oValue))
                {
                    var bytValues = BitConverter.GetBytes(ushortValue);

                    // Take care of endian
                    Array.Reverse(bytValues);

                    Buffer.BlockCopy(bytValues, 0, buffer, indxInBuffer, 2);
                    indxInBuffer += 2;
                }
            }
            else if (oValue is byte[])
                Buffer.BlockCopy((byte[])oValue, 0, buffer, 0, (((byte[])oValue).Length));
            else
            {
                var sValue = oValue.ToString();
                var sBuffer = sValue.Split(new[] { ',' });

                var indxInBuffer = (short)0;
                foreach (var sUShortValue in sBuffer)
                {
                    ushort ushortValue;
                    // An item that does not parse as a ushort is written as 0, because TryParse
                    // leaves its out value at zero.
                    UInt16.TryParse(sUShortValue, out ushortValue);
                    var bytValues = BitConverter.GetBytes(ushortValue);

                    // Take care of endian
                    Array.Reverse(bytValues);

                    Buffer.BlockCopy(bytValues, 0, buffer, indxInBuffer, 2);
                    indxInBuffer += 2;
                }
            }

            return buffer;
        }

        public UInt16[] ValueOf(byte[] data)
        {
            // Always returns MaxByteCount / 2 values, regardless of how many were written.
            var valueData = new ushort[MaxByteCount / 2];

            for (var i = 0; i < valueData.Length; i++)
            {
                // Buffer.BlockCopy offsets count bytes, so each pair is swapped into the ushort
                // array. On a little-endian host, data 01 02 decodes to 0x0102.
                Buffer.BlockCopy(data, (i * 2), valueData, (i * 2) + 1, 1);
                Buffer.BlockCopy(data, (i * 2) + 1, valueData, (i * 2), 1);
            }

            return valueData;
        }
    }
}
