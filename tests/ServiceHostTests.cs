/*
 * Tests of the service side. The uninstaller must delete the date files beside the service
 * assembly, and the service run under mono-service must restart a project whose date file
 * disappears and reload on a config change. The trace listener must keep passing messages on after
 * its event log fails, and Synchronization must take its order from the project. Within polls a
 * condition every half second up to a limit, and the service test finds its log text in the files
 * of an event log redirected through MONO_EVENTLOG_TYPE.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Renlaza.DBSynchronization.Service;
using Xunit;

namespace Renlaza.Tests
{
    public class ServiceHostTests
    {
        [Fact]
        public void UninstallRemovesTheDateFilesBesideTheService()
        {
            // The date file is written in the folder of the service assembly, where the
            // uninstaller is expected to look.
            string folder = Path.GetDirectoryName(typeof(ProjectInstaller).Assembly.Location);
            string dateFile = Path.Combine(folder, "Uninstalled.date");
            File.WriteAllText(dateFile, "12/13/2026 10:00:00");
            ProjectInstaller installer = new ProjectInstaller();
            // OnAfterUninstall isn't public, so it is reached through reflection with an empty
            // state table.
            typeof(ProjectInstaller).GetMethod("OnAfterUninstall", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(installer, new object[] { new Hashtable() });
            Assert.False(File.Exists(dateFile));
        }

        /// <summary>
        /// Tests the condition, and if it is false returns false once the elapsed time passes the
        /// limit, otherwise sleeps 500 ms; with 60 seconds the condition is tried about 120 times.
        /// </summary>
        private static bool Within(TimeSpan time, Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > time)
                    return false;
                Thread.Sleep(500);
            }
            return true;
        }

        [Fact]
        public void ServiceRunsTheDefaultProjectRestartsItWithoutItsDateFileAndReloadsOnConfigChange()
        {
            string exe = new Uri(typeof(ProjectInstaller).Assembly.CodeBase).LocalPath;
            string dateFile = Path.Combine(Path.GetDirectoryName(exe), "Sample.date");
            string events = Path.Combine(Path.GetTempPath(), "renlaza-events-" + Guid.NewGuid().ToString("N"));
            // With Sample's date file gone, the one awaited below can only come from this
            // service's run.
            File.Delete(dateFile);
            // OpenLdap waits a period for its first run; its last date is kept through a reload.
            string otherDateFile = Path.Combine(Path.GetDirectoryName(exe), "OpenLdap.date");
            // The other project's date file gets a known content, so the test can check that it
            // survives the reload unchanged.
            File.WriteAllText(otherDateFile, "12/01/2026 10:00:00");
            // -d: sets the working directory and -l: the lock file, which holds the service's
            // process id and is read in the finally block.
            ProcessStartInfo start = new ProcessStartInfo("mono-service", "-d:/ -l:" + events + ".lock \"" + exe + "\"") { UseShellExecute = false };
            // Sends the service's event log to files under the events folder, which logged
            // searches.
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + events;
            Process.Start(start).WaitForExit();
            Func<string, bool> logged = text => Directory.Exists(events) && Directory.EnumerateFiles(events, "*.log", SearchOption.AllDirectories).Any(f => File.ReadAllText(f).Contains(text));
            try
            {
                Assert.True(Within(TimeSpan.FromSeconds(60), () => File.Exists(dateFile)), "no date file after the first run");
                // Deleting the date file while the service runs must make it run the project again
                // and write a new file.
                File.Delete(dateFile);
                Assert.True(Within(TimeSpan.FromSeconds(60), () => File.Exists(dateFile)), "no date file after the restart");
                // The restart is confirmed by the reload message the service logs for Sample.
                Assert.True(logged("RECARGANDO PROYECTO...Sample"));
                // Touching the config file's write time, without changing its content, must be
                // enough to make the service unload and reload its projects.
                File.SetLastWriteTime(exe + ".config", DateTime.Now);
                Assert.True(Within(TimeSpan.FromSeconds(30), () => logged("DESCARGANDO PROYECTOS")), "no reload after the config changed");
                Assert.True(Within(TimeSpan.FromSeconds(30), () => logged("DETENIENDO PROYECTO 'OpenLdap'")));
                // The other project's date file must still hold the content written above after it
                // was stopped.
                Assert.Equal("12/01/2026 10:00:00", File.ReadAllText(otherDateFile));
            }
            finally
            {
                // Kills the service by the process id in the lock file, even when an assertion
                // failed.
                Process.Start("kill", File.ReadAllText(events + ".lock").Trim()).WaitForExit();
            }
        }

        [Fact]
        public void TraceListenerPassesOnEveryExceptionAndOutlivesAFailedWrite()
        {
            // Runs the steps in a child process, so the environment variable and event source they
            // set don't touch the test host.
            Host.Run(typeof(ServiceHostTests), nameof(TraceListenerSteps));
        }

        internal static void TraceListenerSteps()
        {
            // Points the event log at a fresh temp folder before anything opens it.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Path.GetTempPath(), "renlaza-events-" + Guid.NewGuid().ToString("N")));
            // The service's log, as the service creates it before its listener.
            EventLog.CreateEventSource(Renlaza.DBSynchronization.Data.Objects.EventLogName.Source, Renlaza.DBSynchronization.Data.Objects.EventLogName.Log);
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();
            RenlazaTraceListener listener = new RenlazaTraceListener("Renlaza LDAP Sync Service", OverflowAction.OverwriteAsNeeded, 2, 1024);
            listener.OnMessage += messages.Add;
            // The cast to object sends the exception itself to the listener, whose first message
            // must be the exception's Message, derived.
            listener.WriteLine((object)new InvalidOperationException("derived"));
            // An event log that can't be written to (it has no source).
            typeof(RenlazaTraceListener).GetField("_log", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(listener, new EventLog());
            listener.WriteLine("after a failed write");
            Assert.Equal("derived", messages.First());
            // The text written after the failed write must still reach OnMessage.
            Assert.Equal("after a failed write", messages.Last());
        }

        [Fact]
        public void SyncOrderFollowsTheProjectSetting()
        {
            var tenant = ServiceTests.Sample();
            tenant.Order = 0;
            var sync = new Renlaza.DBSynchronization.Business.Rules.Synchronization(tenant);
            // _order is private, so the value set from tenant.Order during construction is read
            // through reflection.
            Assert.Equal(0, typeof(Renlaza.DBSynchronization.Business.Rules.Synchronization).GetField("_order", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sync));
            tenant.Order = 1;
            // A new Synchronization is built because the order is read when the object is
            // constructed.
            sync = new Renlaza.DBSynchronization.Business.Rules.Synchronization(tenant);
            Assert.Equal(1, typeof(Renlaza.DBSynchronization.Business.Rules.Synchronization).GetField("_order", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sync));
        }
    }
}
