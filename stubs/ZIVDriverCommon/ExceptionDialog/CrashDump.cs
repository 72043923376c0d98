// Stand-in for the maker's ZIVDriverCommon.ExceptionDialog.CrashDump: writes a text dump of the
// running process (time, process data, its threads and the managed stack of the calling thread).
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace ZIVDriverCommon.ExceptionDialog
{
    public static class CrashDump
    {
        /// <summary>Writes the dump to a new file in the temp folder and returns its path.</summary>
        public static string DumpToFile()
        {
            DateTime now = DateTime.Now;
            var sb = new StringBuilder();
            using (Process p = Process.GetCurrentProcess())
            {
                sb.AppendLine("Time: " + now.ToString("O"));
                sb.AppendLine("Process: " + p.ProcessName + " (" + p.Id + ")");
                sb.AppendLine("Command line: " + Environment.CommandLine);
                sb.AppendLine("Started: " + Try(() => p.StartTime.ToString("O")));
                sb.AppendLine("Working set: " + p.WorkingSet64 + ", private memory: " + p.PrivateMemorySize64);
                sb.AppendLine("OS: " + Environment.OSVersion + ", CLR: " + Environment.Version + ", 64 bit: " + Environment.Is64BitProcess);
                sb.AppendLine("Managed thread " + System.Threading.Thread.CurrentThread.ManagedThreadId + " stack:");
                sb.AppendLine(Environment.StackTrace);
                sb.AppendLine("Threads: " + p.Threads.Count);
                foreach (ProcessThread t in p.Threads)
                    sb.AppendLine("  " + Try(() => t.Id + ": " + Try(() => t.ThreadState.ToString()) + ", started " + Try(() => t.StartTime.ToString("O")) + ", CPU " + Try(() => t.TotalProcessorTime.ToString())));
                string path = Path.Combine(Path.GetTempPath(), p.ProcessName + "_CrashDump_" + now.ToString("yyyy_MM_dd_HH_mm_ss_fff") + ".txt");
                File.WriteAllText(path, sb.ToString());
                return path;
            }
        }

        // Some process data is not readable on every system; the dump notes that instead of failing.
        private static string Try(Func<string> get)
        {
            try { return get(); } catch (Exception e) { return "n/a (" + e.GetType().Name + ")"; }
        }
    }
}
