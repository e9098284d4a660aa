// Stand-in for System.ServiceProcess.ServiceController, compiled into the program from source (it takes the place of
// the framework's; warning CS0436): Mono's throws NotImplementedException for every call, and the program's services
// (the sign-in dialog's application service, the unattended service the Unattended menu starts and stops) are Windows
// services that cannot be had here. A service is installed when its key stands where the Windows service manager
// keeps services (HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\<name>); its state is kept there as the value
// Status. Start and Stop change that state; no process runs. A service that is not installed throws on Status,
// Start and Stop, as Windows does.
using System;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public class ServiceController
    {
        private const string ServicesKey = @"SYSTEM\CurrentControlSet\Services\";

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        private RegistryKey OpenKey(bool writable)
        {
            RegistryKey key = string.IsNullOrEmpty(ServiceName) ? null : Registry.LocalMachine.OpenSubKey(ServicesKey + ServiceName, writable);
            if (key == null)
                throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
            return key;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                using (RegistryKey key = OpenKey(false))
                    return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), Convert.ToString(key.GetValue("Status", ServiceControllerStatus.Stopped.ToString())));
            }
        }

        private void SetStatus(ServiceControllerStatus status)
        {
            using (RegistryKey key = OpenKey(true))
                key.SetValue("Status", status.ToString());
        }

        public void Start()
        {
            SetStatus(ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            SetStatus(ServiceControllerStatus.Stopped);
        }
    }
}
