using Renlaza.DBSynchronization.Data.Access;
using Renlaza.DBSynchronization.Data.Objects;
using Xunit;

namespace Renlaza.Tests
{
    public class AlternativeMethodTests
    {
        [Fact]
        public void DirectoryUsersAreReadThroughTheLdapHelper()
        {
            TenantConfigSection tenant = ServiceTests.Sample();
            tenant.AlternativeMethod = true;
            tenant.Port = "3890";
            tenant.Domain = "ou=users,dc=renlaza,dc=local";
            tenant.ServerFilter.Clear();
            tenant.ServerFilter.Add(new ConectionSerFilt("127.0.0.1", "(&amp;(objectClass=user))"));
            ServiceTests.RunOnce(tenant);

            DBUser db = new DBUser("Sample");
            UserInfo juan = db.FindUser(new UserInfo { UserName = "juanp", Guid = "juanp" });
            UserInfo boss = db.FindUser(new UserInfo { UserName = "anab", Guid = "anab" });
            Assert.Equal("ou=users,dc=renlaza,dc=local", juan.Domain);
            Assert.Equal("300-0101", juan.Movil);
            Assert.Equal(boss.ID.ToString(), juan.InmediateBossId);
        }
    }
}
