using System;
using System.Threading;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// Unique 64-bit ids, ordered by time: the milliseconds since 2000-01-01 UTC in the high 44
    /// bits and a per-millisecond sequence in the low 20.
    /// </summary>
    public static class Cuid
    {
        private const int SequenceBits = 20;
        private const long SequenceMask = (1L << SequenceBits) - 1;
        private static readonly DateTime Epoch = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static long last;

        public static ulong NewCuid()
        {
            long now = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds << SequenceBits;
            while (true)
            {
                long prev = Interlocked.Read(ref last);
                // Within one millisecond, or when the clock steps back, the previous id plus one.
                long next = now > prev ? now : prev + 1;
                if (Interlocked.CompareExchange(ref last, next, prev) == prev)
                {
                    return (ulong)next;
                }
            }
        }

        /// <summary>
        /// Logs where the ids stand when the application ends.
        /// </summary>
        public static void LogEnd()
        {
            Galbenia.Logging.Log.Info(Info);
        }

        public static string Info
        {
            get
            {
                return String.Format("Cuid：{0} 位毫秒数（自 2000-01-01 UTC 起）+ {1} 位序号；上一个：{2}",
                    64 - SequenceBits, SequenceBits, Interlocked.Read(ref last));
            }
        }
    }
}
