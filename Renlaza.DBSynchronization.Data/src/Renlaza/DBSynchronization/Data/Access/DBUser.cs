/*
 * Reads and writes user records through one stored procedure, PRC_AFW_ADSYNCHRONIZATION, chosen
 * per call by an operation letter and an option letter. GetConfig declares every parameter once on
 * a single shared command. Each method then sets only the values it needs before executing, so
 * values from earlier calls stay in place. Lookups return users, profiles and projects mapped by
 * Factory; Update updates or inserts a user and returns its id; UpdateProjects links a user to a
 * project. Most methods let errors reach the caller, while Update traces them and returns 0.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Renlaza.DBSynchronization.Data.Objects;

namespace Renlaza.DBSynchronization.Data.Access
{
    public class DBUser
    {
        Database _db;
        /// <summary>
        /// The one command used by every method. Because parameter values persist, calls on one
        /// instance must not overlap, and a method that skips a parameter sends whatever the last
        /// call left there.
        /// </summary>
        DbCommand _cmdSync;

        /// <summary>
        /// Used as the tag in trace lines; the named constructor fills it with the database name.
        /// </summary>
        string _tenantName;
        public string TenantName
        {
            set { _tenantName = value; }
            get { return _tenantName; }
        }

        public DBUser()
        {
            // Uses the default database from the Enterprise Library configuration and leaves
            // TenantName unset.
            _db = DatabaseFactory.CreateDatabase();
            
            GetConfig();
        }

        public DBUser(String database)
        {
            _tenantName = database;
            // database names a configured database entry, not a connection string, and also
            // becomes the tenant name in trace output.
            _db = DatabaseFactory.CreateDatabase(database);

            GetConfig();
        }

        private void GetConfig()
        {
            _cmdSync = _db.GetStoredProcCommand("PRC_AFW_ADSYNCHRONIZATION");
            _db.AddInParameter(_cmdSync, "i_operation", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_option", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_guid", DbType.String, ' ');
            // i_userid is the only InputOutput parameter; Update reads it back to learn the id of
            // an inserted user.
            _db.AddParameter(_cmdSync, "i_userid", DbType.Int32, ParameterDirection.InputOutput, "", DataRowVersion.Current, 0);
            _db.AddInParameter(_cmdSync, "i_username", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_domain", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_name", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_department", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_phone1", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_phone2", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_phone3", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_fax", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_movil", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_address", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_email", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_active", DbType.Int32, 0);
            _db.AddInParameter(_cmdSync, "i_title", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_company", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_building", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_password", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_projectid", DbType.Int32, 0);
            _db.AddInParameter(_cmdSync, "i_profileid", DbType.Int32, 0);
            _db.AddInParameter(_cmdSync, "i_index", DbType.Int32, 0);
            _db.AddInParameter(_cmdSync, "i_city", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_country", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_CodJefeInm", DbType.Int32, 0);
            _db.AddInParameter(_cmdSync, "i_identity_number", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_filterDB", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_company_load", DbType.String, ' ');
            _db.AddInParameter(_cmdSync, "i_default_company", DbType.Int32, ' ');   

            _db.AddOutParameter(_cmdSync, "o_err_cod", DbType.Int32, 32);
            _db.AddOutParameter(_cmdSync, "o_err_msg", DbType.String, 255);
        }

        /// <summary>
        /// Retrieved user information
        /// </summary>
        /// <param name="user">User with the userName and guid to filter by</param>
        /// <returns>User</returns>
        public UserInfo FindUser(UserInfo user)
        {
            // Operation 'S' with option 'A' looks a user up by user name and guid, while any other
            // values set by earlier calls are still sent with it.
            _db.SetParameterValue(_cmdSync, "i_operation", 'S');
            _db.SetParameterValue(_cmdSync, "i_option", 'A');
            _db.SetParameterValue(_cmdSync, "i_userName", user.UserName);
            _db.SetParameterValue(_cmdSync, "i_guid", user.Guid);

            IDataReader reader = null;
            UserInfo u = null;
            try
            {
                reader = _db.ExecuteReader(_cmdSync);
                // Only the first matching row is used; null is returned when there is no match. A
                // failed query reaches the caller, which must not take it for a missing user.
                if (reader.Read())
                {
                    u = Factory.CreateUserInfo(reader);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return u;
        }

        /// <summary>
        /// List of users 
        /// </summary>
        /// <returns>Users</returns>
        public List<UserInfo> ListUsers(string filterDB)
        {
            // Option 'B' lists users restricted by filterDB, which is trimmed first; a null
            // filterDB throws here before any query runs.
            _db.SetParameterValue(_cmdSync, "i_operation", 'S');
            _db.SetParameterValue(_cmdSync, "i_option", 'B');
            _db.SetParameterValue(_cmdSync, "i_filterDB", filterDB.Trim());

            // The query runs before the try, so a failure to execute reaches the caller without
            // being traced.
            IDataReader reader = _db.ExecuteReader(_cmdSync);
            List<UserInfo> users = new List<UserInfo>();

            try
            {
                while (reader.Read())
                {
                    users.Add(Factory.CreateUserInfo(reader));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return users;
        }

        /// <summary>
        /// Update user.
        /// </summary>
        /// <param name="u">User user info</param>
        public int Update(UserInfo u)
        {
            // Holds the user id on success and 0 on any failure, which the caller has to check
            // for.
            int result = 0;

            // Operation 'U' with option 'D' writes every user field listed below; i_index is not
            // set and keeps its previous value.
            _db.SetParameterValue(_cmdSync, "i_operation", 'U');
            _db.SetParameterValue(_cmdSync, "i_option", 'D');
            _db.SetParameterValue(_cmdSync, "i_guid", u.Guid);
            _db.SetParameterValue(_cmdSync, "i_userid", u.ID);
            _db.SetParameterValue(_cmdSync, "i_username", u.UserName);
            _db.SetParameterValue(_cmdSync, "i_domain", u.Domain);
            _db.SetParameterValue(_cmdSync, "i_name", u.Name);
            _db.SetParameterValue(_cmdSync, "i_department", u.Department);
            _db.SetParameterValue(_cmdSync, "i_phone1", u.Phone1);
            _db.SetParameterValue(_cmdSync, "i_phone2", u.Phone2);
            _db.SetParameterValue(_cmdSync, "i_phone3", u.Phone3);
            _db.SetParameterValue(_cmdSync, "i_fax", u.Fax);
            _db.SetParameterValue(_cmdSync, "i_movil", u.Movil);
            _db.SetParameterValue(_cmdSync, "i_address", u.Address);
            _db.SetParameterValue(_cmdSync, "i_email", u.Email);
            // The procedure receives the active flag as an integer, 1 or 0.
            _db.SetParameterValue(_cmdSync, "i_active", u.Active ? 1 : 0);
            _db.SetParameterValue(_cmdSync, "i_title", u.Title);
            _db.SetParameterValue(_cmdSync, "i_company", u.Company);
            _db.SetParameterValue(_cmdSync, "i_building", u.Building);
            _db.SetParameterValue(_cmdSync, "i_password", u.Password);
            _db.SetParameterValue(_cmdSync, "i_projectid", u.ProjectId);
            _db.SetParameterValue(_cmdSync, "i_profileid", u.ProfileId);
            _db.SetParameterValue(_cmdSync, "i_city", u.City);
            _db.SetParameterValue(_cmdSync, "i_country", u.Country);
            _db.SetParameterValue(_cmdSync, "i_CodJefeInm", u.InmediateBossId);
            _db.SetParameterValue(_cmdSync, "i_identity_number", u.NumberId);
            _db.SetParameterValue(_cmdSync, "i_company_load", u.CompanyLoad);
            _db.SetParameterValue(_cmdSync, "i_default_company", u.DefaultCompany);

            IDataReader reader = null;
            try
            {
                reader = _db.ExecuteReader(_cmdSync);
                // An ID above zero means an existing user and is returned unchanged; zero or below
                // means insert, and the new id comes back through i_userid. For example, ID 12
                // returns 12, while ID 0 returns whatever id the procedure wrote, say 57.
                if (u.ID > 0)//Update of user
                {
                    TraceMessage(String.Format("ACTUALIZACION USERSAD '{0} '{1}'", u.UserName, u.Name));
                    result = u.ID;
                }
                else//Added new user from synchronization
                {
                    TraceMessage(String.Format("INSERCION USERSAD'{0} '{1}'", u.UserName, u.Name));
                    // ADO.NET fills output parameter values only once the reader is closed, so it
                    // is closed before i_userid is read; the finally block closes it again.
                    reader.Close();
                    result = Convert.ToInt32(_db.GetParameterValue(_cmdSync, "i_userid"));
                }
            }
            catch (Exception ex)
            {
                // Errors are traced but not rethrown, so the 0 result is the only sign of failure.
                result = 0;
                Trace.WriteLine(ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Update user projet
        /// </summary>
        /// <param name="UserId">User id</param>
        /// <param name="ProjectId">Projet id</param>
	    public void UpdateProjects(int UserId, int ProjectId)
        {
            // Operation 'P' links UserId to ProjectId; i_option is not set and keeps the value
            // from the previous call.
            _db.SetParameterValue(_cmdSync, "i_operation", 'P');
            _db.SetParameterValue(_cmdSync, "i_userid", UserId);
            _db.SetParameterValue(_cmdSync, "i_projectid", ProjectId);

            IDataReader reader = null;
            try
            {
                reader = _db.ExecuteReader(_cmdSync);
                // The trace line is written only after the procedure call returns without error.
                TraceMessage(String.Format("ASIGNACIÓN USUARIOXPROJECTOS '{0} '{1}'", UserId, ProjectId));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Write trace message
        /// </summary>
        /// <param name="msg">Trace message</param>
        private void TraceMessage(string msg)
        {
            // Tags each message with RENLAZA SYNC and the tenant name; a null tenant formats as
            // empty.
            Trace.WriteLine(String.Format("RENLAZA SYNC {0} {1}", _tenantName, msg));
        }

        /// <summary>
        /// List of profiles
        /// </summary>
        /// <returns>List profile</returns>
        public List<ProfileInfo> ListProfiles()
        {
            // Option 'D' under operation 'S' lists profiles; the same letter under operation 'U'
            // is the user write in Update.
            _db.SetParameterValue(_cmdSync, "i_operation", 'S');
            _db.SetParameterValue(_cmdSync, "i_option", 'D');

            // As in ListUsers, executing outside the try means a failure to run the query is not
            // traced.
            IDataReader reader = _db.ExecuteReader(_cmdSync);
            List<ProfileInfo> profiles = new List<ProfileInfo>();

            try
            {
                while (reader.Read())
                {
                    profiles.Add(Factory.CreateProfileInfo(reader));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return profiles;
        }

        /// <summary>
        /// List of projects
        /// </summary>
        /// <returns>List projects</returns>
        public List<ProjectInfo> ListProjects()
        {
            // Option 'C' lists projects. Unlike ListProfiles, the reader is opened inside the try,
            // so execution errors are traced too.
            _db.SetParameterValue(_cmdSync, "i_operation", 'S');
            _db.SetParameterValue(_cmdSync, "i_option", 'C');

            IDataReader reader = null;
            List<ProjectInfo> projects = new List<ProjectInfo>();

            try
            {
                reader = _db.ExecuteReader(_cmdSync);
                while (reader.Read())
                {
                    projects.Add(Factory.CreateProjectInfo(reader));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return projects;
        }
    }
}
