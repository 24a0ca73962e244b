/*
 * Integration tests that run the data layer against a live configuration database. They read the
 * project settings together with server filters, field mappings, the project list and the
 * connection string, and they insert, find and update a user through DBUser. They also check that
 * an unreachable database comes back as an exception instead of an empty result. The tests rely on
 * rows already stored for the project named Sample.
 */
using System.Linq;
using Renlaza.DBSynchronization.Data.Access;
using Renlaza.DBSynchronization.Data.Objects;
using Xunit;
using BusinessProject = Renlaza.DBSynchronization.Business.Rules.Project;

namespace Renlaza.Tests
{
    public class DataAccessTests
    {
        [Fact]
        public void ProjectsAreReadWithTheirServersMappingsAndConnection()
        {
            BusinessProject project = new BusinessProject();
            // GetAllProject reads every configured project; the assertions below pick the one
            // whose Id is Sample and expect it to be the default as well.
            TenantSettings settings = project.GetAllProject();
            TenantConfigSection sample = settings.Items.First(t => t.Id == "Sample");
            Assert.Equal("Sample", settings.DefaultProject);
            Assert.Equal(180000D, sample.Period);
            Assert.Equal("(objectClass=user)", sample.ServerFilter.Items[0].filter);
            Assert.Equal("sAMAccountName", sample.Mappings.Items.First(m => m.Type == RenlazaFieldType.Login).Value);
            Assert.Equal("1", sample.Projects.Items[0].Value);
            // The connection string is looked up by the project's database id, not by its name.
            Assert.Contains("database=renlaza", project.GetConnectionString(sample.IdProjectDb).ConnectionString);
            Assert.Contains(new DBUser("Sample").ListProfiles(), p => p.ProfileId == 2 && p.ProfileName == "Especialista");
        }

        [Fact]
        public void UserIsInsertedThenFoundThenUpdated()
        {
            DBUser db = new DBUser("Sample");
            // Eight hex characters of a new Guid make the login distinct for each run, for example
            // dbtest.3f9a1c2b, so the insert never meets a row from an earlier run.
            string name = "dbtest." + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            UserInfo user = new UserInfo { UserName = name, Guid = "guid-" + name, Name = "Db Test", Department = "Ventas", City = "Lima", Active = true, CompanyLoad = "Default", Company = "Acme" };
            // No row has this login yet, so Update inserts the user and must return the new row's
            // id.
            int id = db.Update(user);
            Assert.True(id > 0);

            UserInfo found = db.FindUser(new UserInfo { UserName = name, Guid = "guid-" + name });
            Assert.Equal(id, found.ID);
            Assert.Equal("Ventas", found.Department);
            Assert.Equal("Lima", found.City);

            found.Name = "Db Test Changed";
            // Guid is set again before the second Update, which must then reach the same row and
            // return the same id instead of adding another.
            found.Guid = "guid-" + name;
            Assert.Equal(id, db.Update(found));
            Assert.Equal("Db Test Changed", db.FindUser(new UserInfo { UserName = name, Guid = "guid-" + name }).Name);
            // ListUsers takes a raw SQL condition; UPPER on both sides lets the lower-case
            // department match the stored one.
            Assert.Contains(db.ListUsers("(UPPER(nomdepto) = UPPER('ventas'))"), u => u.ID == id);
        }

        [Fact]
        public void AFailedQueryReachesTheCallerInsteadOfAnEmptyAnswer()
        {
            // The database can't be reached: that is neither "no such user" nor "no projects", nor
            // a company query that ran.
            Assert.ThrowsAny<System.Exception>(() => new DBUser("Unreachable").FindUser(new UserInfo { UserName = "anab", Guid = "anab" }));
            // Project here is the data-access class, not the BusinessProject alias, built on a
            // connection name that can't be opened.
            Assert.ThrowsAny<System.Exception>(() => new Project("Unreachable").GetAllProject());
            CompanySync companies = new CompanySync("Unreachable");
            // The test expects a throw whatever the arguments, since the database behind the
            // connection can't be reached.
            Assert.ThrowsAny<System.Exception>(() => companies.ExecuteQuery(1, new Query(), "", "", "", ""));
            Assert.ThrowsAny<System.Exception>(() => companies.ExecuteParams(1));
            Assert.ThrowsAny<System.Exception>(() => companies.DeleteQuery(1));
        }
    }
}
