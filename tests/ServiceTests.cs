/*
 * Integration tests that run a synchronization of the Sample project against an LDAP directory on
 * port 3890 and the local MariaDB database, then check both sides. RunOnce starts a
 * Synchronization, waits up to 90 seconds for OnTerminate and then stops it. Before that, tests
 * change the Sample settings: the server filter, the ModifyAD and ModifyDB flags, or a database
 * filter. Entries are added with the ldapadd tool and found by sAMAccountName, and rows are read
 * with a direct MySqlConnector query. Random suffixes keep each test's users apart from those of
 * earlier runs.
 */
using System;
using System.Diagnostics;
using System.DirectoryServices;
using System.Linq;
using System.Threading;
using Renlaza.DBSynchronization.Business.Rules;
using Renlaza.DBSynchronization.Data.Access;
using Renlaza.DBSynchronization.Data.Objects;
using Xunit;

namespace Renlaza.Tests
{
    /// <summary>Sync runs of the sample project against the stand-in directory and MariaDB.</summary>
    public class ServiceTests
    {
        internal static TenantConfigSection Sample()
        {
            // Each call builds a new Project and reads all projects again before picking Sample.
            return new Renlaza.DBSynchronization.Business.Rules.Project().GetAllProject().Items.First(t => t.Id == "Sample");
        }

        internal static void RunOnce(TenantConfigSection tenant)
        {
            Synchronization sync = new Synchronization(tenant);
            ManualResetEvent done = new ManualResetEvent(false);
            sync.OnTerminate += (name, date) => done.Set();
            sync.Start(true);
            // WaitOne returns false if OnTerminate hasn't fired within 90 seconds, which fails the
            // test instead of letting it hang.
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(90)));
            // Only one run is wanted, so the synchronization is stopped once the first run has
            // ended.
            sync.Stop();
        }

        private static DirectoryEntry FindInDirectory(string login)
        {
            // AuthenticationTypes.None gives a simple bind with the admin DN, rooted at the users
            // OU.
            DirectoryEntry root = new DirectoryEntry("LDAP://127.0.0.1:3890/ou=users,dc=renlaza,dc=local", "cn=admin,dc=renlaza,dc=local", "secret", AuthenticationTypes.None);
            SearchResult found = new DirectorySearcher(root, "(sAMAccountName=" + login + ")").FindOne();
            return found == null ? null : found.GetDirectoryEntry();
        }

        private static void AddToDirectory(string login, string more = "")
        {
            string dn = "cn=" + login + ",ou=users,dc=renlaza,dc=local";
            // -x selects simple authentication, -H the server, and -D and -w the bind DN and
            // password; the entry itself is written to standard input as LDIF.
            ProcessStartInfo start = new ProcessStartInfo("ldapadd", "-x -H ldap://127.0.0.1:3890 -D cn=admin,dc=renlaza,dc=local -w secret")
            {
                UseShellExecute = false,
                RedirectStandardInput = true
            };
            using (Process ldapadd = Process.Start(start))
            {
                // Each attribute is one LDIF line; more is appended as given, so it must end with
                // its own newline, as the manager line below does.
                ldapadd.StandardInput.Write("dn: " + dn + "\nobjectClass: user\ncn: " + login + "\nuid: " + login + "\nsAMAccountName: " + login +
                    "\nuserAccountControl: 512\nobjectCategory: user\ndistinguishedName: " + dn + "\n" + more);
                // Closing standard input ends the LDIF so ldapadd can finish; waiting for exit
                // before that would block.
                ldapadd.StandardInput.Close();
                ldapadd.WaitForExit();
                // A nonzero exit code, such as for an entry that already exists, fails the test
                // here.
                Assert.Equal(0, ldapadd.ExitCode);
            }
        }

        [Fact]
        public void OnlyDirectoryUsersTheServerFilterSelectsAreSynced()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            AddToDirectory("kept" + suffix);
            AddToDirectory("skipped" + suffix);
            TenantConfigSection tenant = Sample();
            // ModifyAD is off, so the run isn't set to write to the directory.
            tenant.ModifyAD = false;
            tenant.ServerFilter.Clear();
            // Both users are in the same OU; only this filter decides which one is read.
            tenant.ServerFilter.Add(new ConectionSerFilt("LDAP://127.0.0.1:3890/ou=users,dc=renlaza,dc=local", "(&(objectClass=user)(sAMAccountName=kept" + suffix + "))"));
            RunOnce(tenant);

            DBUser db = new DBUser("Sample");
            Assert.NotNull(db.FindUser(new UserInfo { UserName = "kept" + suffix, Guid = "kept" + suffix }));
            // The skipped user exists in the directory but not in the filter, so it must have no
            // row in the database.
            Assert.Null(db.FindUser(new UserInfo { UserName = "skipped" + suffix, Guid = "skipped" + suffix }));
        }

        private static object Scalar(string sql, string login)
        {
            // Opens its own connection per call and binds the login as @login; ExecuteScalar
            // returns the first column of the first row, or null when there is none.
            using (MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection("server=127.0.0.1; database=renlaza; user id=renlaza; password=renlaza"))
            {
                connection.Open();
                MySqlConnector.MySqlCommand command = new MySqlConnector.MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@login", login);
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void NewUserWhoseBossIsNotInTheDatabaseIsSavedOnceWithItsProjectsAndKeepsItsPassword()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            AddToDirectory("boss" + suffix);
            // The manager attribute names the boss, whom the server filter leaves out, so the boss
            // has no database row when the user is saved.
            AddToDirectory("staff" + suffix, "manager: cn=boss" + suffix + ",ou=users,dc=renlaza,dc=local\n");
            TenantConfigSection tenant = Sample();
            tenant.ModifyAD = false;
            tenant.ServerFilter.Clear();
            tenant.ServerFilter.Add(new ConectionSerFilt("LDAP://127.0.0.1:3890/ou=users,dc=renlaza,dc=local", "(&(objectClass=user)(sAMAccountName=staff" + suffix + "))"));
            // Adding project 2 beside Sample's own 1 must give the user two project rows.
            tenant.Projects.Add(new ProjectsConfig("2"));
            RunOnce(tenant);
            // A single USERS row shows the user wasn't written twice while the missing boss was
            // handled.
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM USERS WHERE USERNAME = @login", "staff" + suffix)));
            // GROUP_CONCAT with ORDER BY turns the project ids into one ordered text, here 1,2.
            Assert.Equal("1,2", Scalar("SELECT GROUP_CONCAT(P.FL_INT_ID ORDER BY P.FL_INT_ID) FROM USER_PROJECTS P JOIN USERS U ON U.CODUSUARIO = P.CODUSUARIO WHERE U.USERNAME = @login", "staff" + suffix));

            // A password set in the database between runs must survive the second run unchanged.
            Scalar("UPDATE USERS SET CLAVE = 'own' WHERE USERNAME = @login", "staff" + suffix);
            RunOnce(tenant);
            Assert.Equal("own", Scalar("SELECT CLAVE FROM USERS WHERE USERNAME = @login", "staff" + suffix));
        }

        [Fact]
        public void ProjectStoppedDuringARunIsNotRunAgain()
        {
            Synchronization sync = new Synchronization(Sample());
            ManualResetEvent ended = new ManualResetEvent(false);
            // The run's own end is where it stops: the run is still in progress.
            sync.OnTerminate += (name, date) =>
            {
                // WaitOne(0) checks the event without waiting, so only the first OnTerminate sets
                // it and calls Stop.
                if (!ended.WaitOne(0))
                {
                    ended.Set();
                    sync.Stop();
                }
            };
            sync.Start(true);
            Assert.True(ended.WaitOne(TimeSpan.FromSeconds(90)));
            // The pause leaves time for the ending run to turn the timer back on, which the next
            // line would catch.
            Thread.Sleep(1000);
            // The private _timer, a System.Timers.Timer, must still be disabled after Stop was
            // called from within the run.
            Assert.False(((System.Timers.Timer)typeof(Synchronization).GetField("_timer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(sync)).Enabled);
        }

        [Fact]
        public void DirectoryUsersAreWrittenToTheDatabaseWithTheirBoss()
        {
            RunOnce(Sample());
            DBUser db = new DBUser("Sample");
            UserInfo boss = db.FindUser(new UserInfo { UserName = "anab", Guid = "anab" });
            UserInfo juan = db.FindUser(new UserInfo { UserName = "juanp", Guid = "juanp" });
            Assert.Equal("Ventas", juan.Department);
            Assert.Equal("Bogota", juan.City);
            // InmediateBossId holds the boss's database id as text, so the id is compared as a
            // string.
            Assert.Equal(boss.ID.ToString(), juan.InmediateBossId);
            Assert.True(juan.Active);
            // The third directory user must be stored as inactive.
            Assert.False(db.FindUser(new UserInfo { UserName = "mariao", Guid = "mariao" }).Active);
        }

        [Fact]
        public void DatabaseUserIsCreatedInTheDirectoryDisabledWhenInactive()
        {
            string login = "db" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // An inactive user with an email and a title, to be created in the directory.
            new DBUser("Sample").Update(new UserInfo { UserName = login, Guid = login, Name = "Db " + login, Email = login + "@renlaza.local", Title = "Tester", Active = false, CompanyLoad = "Default" });
            // An active user whose name holds a comma, as a surname-first name does.
            new DBUser("Sample").Update(new UserInfo { UserName = login + "a", Guid = login + "a", Name = "Perez, " + login, Active = true, CompanyLoad = "Default" });
            TenantConfigSection tenant = Sample();
            // ModifyAD on and ModifyDB off set the run to write from the database into the
            // directory.
            tenant.ModifyAD = true;
            tenant.ModifyDB = false;
            // FilterDB is a raw SQL condition that limits the run to the two new logins, compared
            // regardless of case.
            tenant.FilterDB = "(UPPER(UserName) IN (UPPER('" + login + "'), UPPER('" + login + "a')))";
            RunOnce(tenant);

            DirectoryEntry created = FindInDirectory(login);
            Assert.NotNull(created);
            Assert.Equal(login + "@renlaza.local", created.Properties["mail"].Value);
            // 0x2 is the ACCOUNTDISABLE bit of userAccountControl, which must be set for the
            // inactive user.
            Assert.Equal(0x2, Convert.ToInt32(created.Properties["userAccountControl"].Value) & 0x2);
            // Enabled, and a password is required (no ADS_UF_PASSWD_NOTREQD).
            DirectoryEntry active = FindInDirectory(login + "a");
            // The full name, comma included, must become the entry's cn.
            Assert.Equal("Perez, " + login, active.Properties["cn"].Value);
            // 0x22 joins 0x2 and 0x20, so a result of 0 needs both bits clear.
            Assert.Equal(0, Convert.ToInt32(active.Properties["userAccountControl"].Value) & 0x22);
        }
    }
}
