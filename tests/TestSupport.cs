using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Solrinex.Tests
{
    /// <summary>Collects what is written to System.Diagnostics.Trace while it is alive.</summary>
    internal sealed class TraceCapture : TraceListener
    {
        private readonly ConcurrentQueue<string> m_lines = new ConcurrentQueue<string>();

        public TraceCapture()
        {
            Trace.Listeners.Add(this);
        }

        public override void Write(string message) => m_lines.Enqueue(message);

        public override void WriteLine(string message) => m_lines.Enqueue(message);

        /// <summary>The first line holding the marker, waiting up to ten seconds for it.</summary>
        public string Find(string marker)
        {
            for (var i = 0; i < 200; i++)
            {
                var line = m_lines.FirstOrDefault(l => l != null && l.Contains(marker));
                if (line != null)
                    return line;
                Thread.Sleep(50);
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            Trace.Listeners.Remove(this);
            base.Dispose(disposing);
        }
    }

    internal static class Wait
    {
        public static bool Until(Func<bool> condition, int timeoutMs = 10000)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > timeoutMs)
                    return false;
                Thread.Sleep(10);
            }
            return true;
        }
    }
}
