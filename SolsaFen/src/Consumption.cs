/*
 * Reports the current process's memory use in bytes, as its working set or its virtual memory
 * size.
 */
using System.Diagnostics;

namespace SolsaFen
{
    public static class Consumption
    {
        public static long GetRamUsage()
        {
            return Process.GetCurrentProcess().WorkingSet64;
        }

        public static long GetAllMemUsage()
        {
            return Process.GetCurrentProcess().VirtualMemorySize64;
        }
    }
}
