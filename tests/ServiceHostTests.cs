using System.Collections;
using System.IO;
using System.Reflection;
using Renlaza.DBSynchronization.Service;
using Xunit;

namespace Renlaza.Tests
{
    public class ServiceHostTests
    {
        [Fact]
        public void UninstallRemovesTheDateFilesBesideTheService()
        {
            string folder = Path.GetDirectoryName(typeof(ProjectInstaller).Assembly.Location);
            string dateFile = Path.Combine(folder, "Uninstalled.date");
            File.WriteAllText(dateFile, "12/13/2026 10:00:00");
            ProjectInstaller installer = new ProjectInstaller();
            typeof(ProjectInstaller).GetMethod("OnAfterUninstall", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(installer, new object[] { new Hashtable() });
            Assert.False(File.Exists(dateFile));
        }

        [Fact]
        public void SyncOrderFollowsTheProjectSetting()
        {
            var tenant = ServiceTests.Sample();
            tenant.Order = 0;
            var sync = new Renlaza.DBSynchronization.Business.Rules.Synchronization(tenant);
            Assert.Equal(0, typeof(Renlaza.DBSynchronization.Business.Rules.Synchronization).GetField("_order", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sync));
            tenant.Order = 1;
            sync = new Renlaza.DBSynchronization.Business.Rules.Synchronization(tenant);
            Assert.Equal(1, typeof(Renlaza.DBSynchronization.Business.Rules.Synchronization).GetField("_order", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sync));
        }
    }
}
