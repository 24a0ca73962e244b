// Stand-in for the Windows service control manager as the configurator reaches it through
// System.ServiceProcess.ServiceController. Mono's ServiceController throws NotImplementedException
// as soon as a name is set, and there is no service control manager here: this one keeps the names
// and refuses every status, start and stop request, so the configurator shows its error path.
using System;
using System.ComponentModel;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController : Component
    {
        public string ServiceName { get; set; }
        public string MachineName { get; set; } = ".";

        public ServiceControllerStatus Status { get { throw Refused(); } }

        public void Refresh()
        {
        }

        public void Start()
        {
            throw Refused();
        }

        public void Stop()
        {
            throw Refused();
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            throw Refused();
        }

        private InvalidOperationException Refused()
        {
            return new InvalidOperationException(string.Format("Cannot open {0} service on computer '{1}': there is no service control manager here.", ServiceName, MachineName));
        }
    }
}
