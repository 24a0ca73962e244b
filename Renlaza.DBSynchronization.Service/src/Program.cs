using System.ServiceProcess;


namespace Renlaza.DBSynchronization.Service
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] { new DBSync() };
            // Blocks until the service stops. DBSync is the only service in this process.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
