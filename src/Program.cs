/*
 * Makes sure the Windows service "CloudDataRecoveryService" is running by reading its status, then
 * starting or resuming it if needed and waiting up to 20 seconds for Running. Every path,
 * including any exception, ends with exit code 0.
 */
using System;
using System.ServiceProcess;

namespace CloudDataRecovery.ServiceStarter
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            try
            {
                using (var sc = new ServiceController("CloudDataRecoveryService"))
                {
                    if (sc.Status == ServiceControllerStatus.Running)
                        return 0;

                    // A start is already under way, so this branch only waits and does not call
                    // Start.
                    if (sc.Status == ServiceControllerStatus.StartPending)
                    {
                        sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(20));
                        return 0;
                    }

                    if (sc.Status == ServiceControllerStatus.Stopped)
                    {
                        sc.Start();
                        sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(20));
                        return 0;
                    }

                    // Paused/other
                    if (sc.Status == ServiceControllerStatus.Paused)
                        sc.Continue();
                    else
                        sc.Start();
                    // WaitForStatus throws if Running is not reached within 20 seconds, and the
                    // catch below handles that.
                    sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(20));
                    return 0;
                }
            }
            catch
            {
                // A missing service, a failed start or a timeout all give exit code 0, the same as
                // success, so the caller cannot tell them apart.
                return 0;
            }
        }
    }
}
