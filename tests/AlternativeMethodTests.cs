/*
 * Checks the directory path of the "OpenLdap" tenant, which is flagged for the alternative method.
 * One sync run is followed by reading users back from the database. A second test shows that an
 * LDAP search under a base that does not exist throws rather than returning an empty result.
 */
using System.DirectoryServices.Protocols;
using System.Linq;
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
            // The tenant is taken from the stored projects by id, and the test needs it to use the
            // alternative method before the sync pass runs.
            TenantConfigSection tenant = new Renlaza.DBSynchronization.Business.Rules.Project().GetAllProject().Items.First(t => t.Id == "OpenLdap");
            Assert.True(tenant.AlternativeMethod);
            ServiceTests.RunOnce(tenant);

            DBUser db = new DBUser("OpenLdap");
            UserInfo juan = db.FindUser(new UserInfo { UserName = "juanp", Guid = "juanp" });
            UserInfo boss = db.FindUser(new UserInfo { UserName = "anab", Guid = "anab" });
            Assert.Equal("ou=users,dc=renlaza,dc=local", juan.Domain);
            Assert.Equal("300-0101", juan.Movil);
            // The boss link is the database ID of the user "anab", written as text into the
            // subordinate's InmediateBossId.
            Assert.Equal(boss.ID.ToString(), juan.InmediateBossId);
        }

        [Fact]
        public void AFailedSearchIsNotTakenForAnEmptyDirectory()
        {
            using (OpenLdap.LdapHelper helper = new OpenLdap.LdapHelper("ou=missing,dc=renlaza,dc=local", "127.0.0.1", 3890, AuthType.Basic, "cn=admin,dc=renlaza,dc=local", "secret", 100, false))
            {
                // Base "ou=missing" is absent, so the paged search must raise
                // DirectoryOperationException instead of yielding zero entries.
                Assert.Throws<DirectoryOperationException>(() => helper.PagedSearchLdap("(objectClass=user)", new[] { "uid" }));
            }
        }
    }
}
