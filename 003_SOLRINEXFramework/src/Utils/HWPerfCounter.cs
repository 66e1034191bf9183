using System.Runtime.InteropServices;

namespace SOLRINEX.Framework.Utils
{
	/// <summary>
	/// Wraps the Windows QueryPerformanceCounter; the values are raw counter ticks, not time units.
	/// </summary>
	public class HWPerfCounter
	{
		#region variables
		private long _start;
		private long _stop;
		#endregion variables

		#region method(s)
		[DllImport("KERNEL32", EntryPoint = "QueryPerformanceCounter")]
		private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

		/// <summary>
		/// Start Timer
		/// </summary>
		public void Start()
		{
			QueryPerformanceCounter(out _start);
		}
		/// <summary>
		/// Stops Timer.
		/// </summary>
		public void Stop()
		{
			QueryPerformanceCounter(out _stop);
		}

		/// <summary>
		/// returns duration of the measurements in counter ticks -- assuming started always before stopped
		/// </summary>
		public long Duration()
		{
			// The difference is only meaningful if Start ran before Stop; it is not converted
			// using the counter frequency.
			return _stop - _start;
		}

		/// <summary>
		/// Returns current raw counter value in ticks -- no reference to previous time sample
		/// </summary>
		public static long RawValue
		{
			get
			{
				long iVal;
				QueryPerformanceCounter(out iVal);
				return iVal;
			}
		}

		#endregion method(s)
		public HWPerfCounter() { }
	}
}
