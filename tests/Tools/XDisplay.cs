using System;
using System.Diagnostics;

namespace Tests.Tools
{
    /// <summary>
    /// Mono's WinForms needs an X display even for forms that are never shown: where none is set,
    /// the tests start an Xvfb of their own (Debian's xvfb) for the rest of the run.
    /// </summary>
    static class XDisplay
    {
        private static readonly object lockHelper = new object();

        public static void Ensure()
        {
            lock (lockHelper)
            {
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                    return;
                // -displayfd picks a free display and prints it once the server is ready; the shell
                // ends the server when this test run has ended
                string script = "Xvfb -displayfd 1 -nolisten tcp & x=$!; while kill -0 " + Process.GetCurrentProcess().Id
                    + " 2>/dev/null; do sleep 1; done; kill $x";
                Process xvfb = Process.Start(new ProcessStartInfo("sh", "-c \"" + script + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                string number = xvfb.StandardOutput.ReadLine();
                Environment.SetEnvironmentVariable("DISPLAY", ":" + number);
            }
        }
    }
}
