// Stand-in for UnityEngine.Profiling.Profiler (outside library): memory figures read from the .NET garbage collector.
using System;

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        /// <summary>Bytes currently allocated on the managed heap.</summary>
        public static long GetTotalAllocatedMemoryLong()
        {
            return GC.GetTotalMemory(false);
        }

        /// <summary>Bytes the garbage collector has committed for the heap.</summary>
        public static long GetTotalReservedMemoryLong()
        {
            return Math.Max(GC.GetGCMemoryInfo().TotalCommittedBytes, GetTotalAllocatedMemoryLong());
        }

        /// <summary>Committed bytes not holding objects.</summary>
        public static long GetTotalUnusedReservedMemoryLong()
        {
            return Math.Max(0L, GetTotalReservedMemoryLong() - GetTotalAllocatedMemoryLong());
        }
    }
}
