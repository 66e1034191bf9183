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
    }
}
