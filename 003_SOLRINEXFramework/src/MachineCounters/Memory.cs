/*
 * Reports free and total physical memory in a chosen unit. Free memory comes from one performance
 * counter, created when the class is first used and shared by all calls. The total comes from a
 * WMI query on Win32_ComputerSystem. Both byte counts pass through byteToMemoryUnit.
 */
using System;
using System.Diagnostics;
using System.Management;

namespace SOLRINEX.Framework.MachineCounters
{
    public static class Memory
    {
        public enum MeasureUnit
        {
            /// <summary>
            /// DEFAULT is another name for KByte with the same value 2, not a separate unit. Byte
            /// matches no switch case, so the value stays unchanged.
            /// </summary>
            DEFAULT = KByte,
            Byte = 1,
            KByte = 2,
            MByte = 3,
            GByte = 4,
        }

        private static readonly PerformanceCounter s_pcMemAvailableBytes =
            new PerformanceCounter("Memory", "Available Bytes");

        /// <summary>
        /// Gets available memory in the given unit
        /// </summary>
        public static long GetAvailableMemory(MeasureUnit eMemUnit = MeasureUnit.KByte)
        {
            var availMem = (long)s_pcMemAvailableBytes.NextValue();
            return byteToMemoryUnit(availMem, eMemUnit);
        }

        /// <summary>
        /// Gets total physical memory in the given unit
        /// </summary>
        public static long GetTotalPhysicalMemory(MeasureUnit eMemUnit = MeasureUnit.KByte)
        {
            // Stays -1 if the query returns no rows. In Byte units the -1 comes back as is; in
            // larger units integer division turns it into 0.
            long totalMemory = -1;
            var mos = new ManagementObjectSearcher("Select * From Win32_ComputerSystem");
            foreach (ManagementObject moSystem in mos.Get())
            {
                totalMemory = (long)Convert.ToDouble(moSystem["TotalPhysicalMemory"]);
            }
            return byteToMemoryUnit(totalMemory, eMemUnit);
        }

        private static long byteToMemoryUnit(long value, MeasureUnit eMemUnit)
        {
            switch (eMemUnit)
            {
                case MeasureUnit.KByte:
                    value /= 1024;
                    break;
                case MeasureUnit.MByte:
                    // Each division truncates, so 3,221,225,472 bytes gives 3,072 MB, while
                    // 1,073,741,823 bytes gives 0 GB.
                    value = (value / 1024) / 1024;
                    break;
                case MeasureUnit.GByte:
                    value = ((value / 1024) / 1024) / 1024;
                    break;
            }
            return value;
        }
    }
}
