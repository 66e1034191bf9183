using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace SOLRINEX.Framework.Utils
{
    /// <summary>
    /// 程序常规常用方法
    /// </summary>
    public sealed class Common
    {
        /// <summary>
        /// 获取当前进程名称(不包含扩展名)
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentProcessName()
        {
            string processName;
            // Disposed after reading to release the process handle.
            using (Process p = Process.GetCurrentProcess())
            {
                try
                {
                    processName = p.ProcessName;
                }
                catch
                {
                    // Any failure reading the name yields an empty string, not an exception.
                    processName = string.Empty;
                }
            }
            return processName;
        }

        /// <summary>
        /// A time is valid when it is set (not MinValue/MaxValue) and lies between the year 2000
        /// and one day from now.
        /// </summary>
        public static bool IsDateTimeValid(DateTime dt)
        {
            return dt != DateTime.MinValue && dt != DateTime.MaxValue &&
                   dt.Year >= 2000 && dt <= DateTime.UtcNow.AddDays(1);
        }

        /// <summary>
        /// Splits "key1=value1,key2=value2" into a dictionary of keys and (string) values; empty
        /// items are skipped, an item without '=' gets an empty value, a repeated key keeps the last.
        /// </summary>
        public static IDictionary<string, object> SplitCsvKvp(string sCsv)
        {
            var result = new Dictionary<string, object>();
            if (string.IsNullOrEmpty(sCsv))
            {
                return result;
            }
            foreach (string sItem in sCsv.Split(','))
            {
                if (string.IsNullOrWhiteSpace(sItem))
                {
                    continue;
                }
                int iEq = sItem.IndexOf('=');
                string sKey = (iEq < 0 ? sItem : sItem.Substring(0, iEq)).Trim();
                result[sKey] = iEq < 0 ? string.Empty : sItem.Substring(iEq + 1).Trim();
            }
            return result;
        }
    }
}
