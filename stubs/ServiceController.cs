// Stand-in for the Windows service manager, which Linux lacks. A service is the file
// services/<name> under the temp folder, holding its status's name; no file, no service.
using System.IO;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus { Stopped, StartPending, Running, Paused }

    public class ServiceController : IDisposable
    {
        private readonly string path;

        public ServiceController(string name)
        {
            path = Path.Combine(Path.GetTempPath(), "services", name);
        }

        public ServiceControllerStatus Status =>
            Enum.Parse<ServiceControllerStatus>(File.ReadAllText(path).Trim());

        public void Start()
        {
            if (Status != ServiceControllerStatus.Stopped)
                throw new InvalidOperationException();
            File.WriteAllText(path, "Running\n");
        }

        public void Continue() => File.WriteAllText(path, "Running\n");

        public void WaitForStatus(ServiceControllerStatus status, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (Status != status)
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException();
                Thread.Sleep(250);
            }
        }

        public void Dispose() { }
    }
}
