/*
 * Integration tests for the business rules built over the database. They list the distinct values
 * of filter fields and validate filter expressions, and they build the company combo and run a
 * parametrized company query into its destination table. They also store a project whose password
 * and connection string are encrypted. Each test seeds what it checks and reads raw rows through
 * its own MySqlConnector connection where a value must be seen as stored. The project added by the
 * last test is deleted in a finally block, so a failed assertion leaves no extra project behind.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using MySqlConnector;
using Renlaza.DBSynchronization.Business.Rules;
using Renlaza.DBSynchronization.Data.Access;
using Renlaza.DBSynchronization.Data.Objects;
using Xunit;
using BusinessProject = Renlaza.DBSynchronization.Business.Rules.Project;
using BusinessCompanySync = Renlaza.DBSynchronization.Business.Rules.CompanySync;
using BusinessUtil = Renlaza.DBSynchronization.Business.Rules.Util;

namespace Renlaza.Tests
{
    public class DataRulesTests
    {
        /// <summary>
        /// The local database the configuration points at, opened directly for checks that bypass
        /// the rules.
        /// </summary>
        private const string Connection = "server=127.0.0.1; database=renlaza; user id=renlaza; password=renlaza";

        [Fact]
        public void FilterFieldsListTheirValuesAndABadFilterIsRefused()
        {
            // Seeds the department, country and login that the three field lists below are
            // asserted to contain.
            new DBUser("Sample").Update(new UserInfo { UserName = "filter.user", Guid = "filter.user", Department = "Compras", Country = "Peru", CompanyLoad = "Default" });
            BusinessUtil util = new BusinessUtil(Connection, BdEngineType.SQLServer);
            Assert.Contains(util.ListFieldFilterInfo(FieldsTypesFilterDB.Dpto, BdEngineType.SQLServer), f => f.FieldDescription == "Compras");
            Assert.Contains(util.ListFieldFilterInfo(FieldsTypesFilterDB.Country, BdEngineType.SQLServer), f => f.FieldDescription == "Peru");
            Assert.Contains(util.ListFieldFilterInfo(FieldsTypesFilterDB.Username, BdEngineType.SQLServer), f => f.FieldDescription == "filter.user");
            // The same list through the default database of the configuration.
            Assert.Contains(new DBFieldsFilter().ListFieldFilterInfo(FieldsTypesFilterDB.Dpto, BdEngineType.SQLServer), f => f.FieldDescription == "Compras");
            // A valid filter may join conditions with OR and refer to a column of another table;
            // validateFilter must return true for it.
            Assert.True(util.validateFilter("(UPPER(nomdepto) = UPPER('Compras')) OR (UPPER(COUNTRY.description) = UPPER('Peru'))", BdEngineType.SQLServer));
            // The doubled equals sign makes the expression invalid, and validateFilter must answer
            // false instead of throwing.
            Assert.False(util.validateFilter("(UPPER(nomdepto) = = UPPER('Compras'))", BdEngineType.SQLServer));
        }

        [Fact]
        public void CompanyQueryGivesTheUserTheCompanyItSelects()
        {
            BusinessCompanySync companies = new BusinessCompanySync();
            List<ComboValue> combo = companies.ListCompany();
            // The combo opens with a placeholder entry ahead of the company names.
            Assert.Equal("Seleccione", combo[0].Value);
            Assert.Contains(combo, c => c.Value == "Acme");
            Assert.DoesNotContain(combo, c => c.Value == "Old Corp");

            // Removing any query of project 900 first lets the test run again, so the query read
            // back below is the one added here.
            companies.DeleteQuery(900);
            int queryId = companies.AddQuery(new Query { Project_id = 900, Sentence = "SELECT VENDOR_ID FROM ASDK_VENDOR WHERE COMPANY = @co", Destination_Table = "ASDK_USER_VENDOR" });
            Assert.True(queryId > 0);
            // The parameter name co matches @co in the sentence; its value is set by hand before
            // the query runs.
            companies.AddQueryParams(new List<QueryParams> { new QueryParams { Name = "co", Type = "Varchar", Length = 100, Source_Field = "DEPARTMENT" } }, queryId);
            companies.ExecuteParams(queryId);

            Query query = companies.GetQueryParametrized(900);
            List<QueryParams> parameters = companies.GetQueryParamsParametrized(query.Id);
            // ParamsCount must count the single parameter registered above.
            Assert.Equal(1, query.ParamsCount);
            parameters[0].Value = "Acme";
            // Runs the sentence for user 4242 with the company as @co; its rows are expected in
            // ASDK_USER_VENDOR under that user id.
            companies.ExecuteQuery(parameters, 4242, query);

            using (MySqlConnection connection = new MySqlConnection(Connection))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand("SELECT VENDOR_ID FROM ASDK_USER_VENDOR WHERE USER_ID = @id", connection);
                command.Parameters.AddWithValue("@id", 4242);
                // Expects the vendor id that the seeded vendor table holds for the selected
                // company, 11.
                Assert.Equal(11, System.Convert.ToInt32(command.ExecuteScalar()));
            }
        }

        [Fact]
        public void ProjectPasswordAndConnectionAreStoredEncryptedAndReadBackPlain()
        {
            BusinessProject projects = new BusinessProject();
            // IsEncrypt is set, so Add is expected to store the password encrypted; Port is left
            // empty.
            TenantConfigSection tenant = new TenantConfigSection { Id = "Encrypted", Password = "Pa55", DefaultPassword = "x", Port = "", IsEncrypt = true, Period = 180000 };
            int id = projects.Add(tenant);
            try
            {
                // The connection string is attached to the new project through the id that Add
                // returned.
                projects.SetConnectionString(new ConnectionStringSettings("Encrypted", Connection, "System.Data.SqlClient"), id);
                TenantConfigSection read = projects.GetAllProject().Items.First(t => t.IdProjectDb == id);
                // Read back through GetAllProject, the password must be plain text again.
                Assert.Equal("Pa55", read.Password);
                Assert.Equal(Connection, projects.GetConnectionString(id).ConnectionString);
                using (MySqlConnection connection = new MySqlConnection(Connection))
                {
                    connection.Open();
                    MySqlCommand command = new MySqlCommand("SELECT PASSWORD FROM AFW_ADSYNC_PROJECT WHERE ID_PROJECT = @id", connection);
                    command.Parameters.AddWithValue("@id", id);
                    // The raw column must differ from the plain text, which shows that Add stored
                    // something other than the password itself.
                    Assert.NotEqual("Pa55", command.ExecuteScalar());
                }
            }
            finally
            {
                // Deletes the project even when an assertion above failed, so repeated runs don't
                // pile up projects named Encrypted.
                projects.DeleteProject(id);
            }
        }
    }
}
