/*
 * Reads and writes project settings, and the lists tied to a project, through one stored
 * procedure, PRC_AFW_ADSYNC_PROJECTS. Those lists are authentication entries, server and filter
 * pairs, a connection string, linked ids for new users, and mappings. The constructor builds one
 * DbCommand that declares every parameter the procedure takes. Each public method sets
 * i_operation, i_option and the values it needs on that same command, then runs it. Read methods
 * pass each returned row to a matching Construct method that maps columns by name, while write
 * methods run the command and read no rows. Because the command is shared, a parameter value set
 * by one call stays on it for later calls until something overwrites it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.DirectoryServices;
using System.Configuration;
using Renlaza.DBSynchronization.Data.Objects;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Renlaza.DBSynchronization.Data.Access
{
    /// <summary>
    /// Each instance holds one Database and one reusable command, so every call on an instance
    /// works on the same parameter collection and calls on one instance need to run one after
    /// another.
    /// </summary>
    public class Project
    {

        /// <summary>
        /// Resolved once in a constructor from Enterprise Library configuration and used to build,
        /// fill and run the command.
        /// </summary>
        private Database db;
        /// <summary>
        /// Built once by Config and never rebuilt or cleared, so each parameter keeps the last
        /// value any method gave it.
        /// </summary>
        private DbCommand command;

        public Project(string dataBase)
        {
            // Looks up the database entry named by dataBase in configuration, then declares the
            // command on it.
            db = DatabaseFactory.CreateDatabase(dataBase);
            Config();
        }

        public Project()
        {
            // Uses the default database entry from configuration instead of a named one.
            db = DatabaseFactory.CreateDatabase();
            Config();
        }

        /// <summary>
        /// Declares every parameter once so the public methods only set values; the names here have
        /// to match both the procedure's parameters and the names later passed to
        /// SetParameterValue.
        /// </summary>
        private void Config()
        {
            command = db.GetStoredProcCommand("PRC_AFW_ADSYNC_PROJECTS");

            // i_operation and i_option together choose the action, and the same option letter
            // means different work under different operations, e.g. option 'C' reads server and
            // filter rows under 'S' but writes a connection string under 'I'.
            db.AddInParameter(command, "i_operation", DbType.String);
            db.AddInParameter(command, "i_option", DbType.String);

            // io_id_project carries the project id into most calls and carries the new id back out
            // of Add, which is why it is InputOutput rather than input only.
            db.AddParameter(command, "io_id_project", DbType.Int32,
                ParameterDirection.InputOutput, "", DataRowVersion.Current, 32);

            db.AddInParameter(command, "i_name", DbType.String);
            db.AddInParameter(command, "i_database", DbType.String);
            db.AddInParameter(command, "i_domain", DbType.String);
            db.AddInParameter(command, "i_username", DbType.String);
            db.AddInParameter(command, "i_password", DbType.String);
            db.AddInParameter(command, "i_order", DbType.Int32);
            db.AddInParameter(command, "i_modifyAd", DbType.Int32);
            db.AddInParameter(command, "i_modifyDb", DbType.Int32);
            db.AddInParameter(command, "i_period", DbType.Int32);
            db.AddInParameter(command, "i_filterDb", DbType.String);
            db.AddInParameter(command, "i_defaultPass", DbType.String);
            db.AddInParameter(command, "i_pagesize", DbType.Int32);
            db.AddInParameter(command, "i_defaultPath", DbType.String);
            db.AddInParameter(command, "i_enable", DbType.Int32);
            db.AddInParameter(command, "i_profileid", DbType.Int32);
            db.AddInParameter(command, "i_uidLdap", DbType.String);
            db.AddInParameter(command, "i_port", DbType.String);
            db.AddInParameter(command, "i_isDefault", DbType.Int32);
            db.AddInParameter(command, "i_alterMethod", DbType.Int32);
            db.AddInParameter(command, "i_ssl", DbType.Int32);
            db.AddInParameter(command, "i_authentiType", DbType.Int32);
            db.AddInParameter(command, "i_idserverfilt", DbType.Int32);
            db.AddInParameter(command, "i_server", DbType.String);
            db.AddInParameter(command, "i_filter", DbType.String);
            db.AddInParameter(command, "i_connectstring", DbType.String);
            db.AddInParameter(command, "i_provider", DbType.String);
            db.AddInParameter(command, "i_asdkproject", DbType.Int32);
            db.AddInParameter(command, "i_mapping_id", DbType.Int32);
            db.AddInParameter(command, "i_value_mapping", DbType.String);
            db.AddInParameter(command, "i_default_company", DbType.Int32);
            db.AddInParameter(command, "i_company_load", DbType.String);
            db.AddInParameter(command, "i_is_encrypt", DbType.Int32);
            // Only i_index and i_identity_number get starting values here, 0 and a single space
            // char, and no method sets them later, so these values go out with every call.
            db.AddInParameter(command, "i_index", DbType.Int32, 0);
            db.AddInParameter(command, "i_identity_number", DbType.String, ' ');


            // The procedure reports an error code and message through these output parameters; no
            // method in this class reads them back.
            db.AddOutParameter(command, "o_err_cod", DbType.Int32, 32);
            db.AddOutParameter(command, "o_err_msg", DbType.String, 255);

            // Both outputs start as null before the first run.
            db.SetParameterValue(command, "o_err_cod", null);
            db.SetParameterValue(command, "o_err_msg", null);

            // DbCommand.CommandTimeout counts seconds, so a call may wait up to 2000 seconds, over
            // half an hour, before it fails with a timeout.
            command.CommandTimeout = 2000;

        }

        /// <summary>
        /// Obtiene todos los proyectos 
        /// </summary>
        /// <returns>Coleccion con todos los proyectos</returns>
        public List<TenantConfigSection> GetAllProject()
        {
            IDataReader reader = null;
            List<TenantConfigSection> ans = new List<TenantConfigSection>();

            // Operation 'S' with option 'A' returns the project rows; io_id_project is not set
            // here, so whatever id an earlier call left on the shared command is still sent.
            db.SetParameterValue(command, "i_operation", 'S');
            db.SetParameterValue(command, "i_option", 'A');

            // A failed query reaches the caller, so it is not taken for having no projects.
            try
            {
                reader = db.ExecuteReader(command);

                // Each row becomes a TenantConfigSection through ConstructGet; with no rows the
                // list comes back empty, not null.
                while (reader.Read())
                {
                    ans.Add(ConstructGet(reader));
                }

            }
            finally
            {
                // reader is still null when ExecuteReader throws, hence the check before Close.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return ans;
        }


        /// <summary>
        /// Obtiene los authentica del proyecto
        /// </summary>
        public List<InfoAuthentication> GetAuthentication(int idProject)
        {
            List<InfoAuthentication> ans = new List<InfoAuthentication>();


            IDataReader reader = null;

            db.SetParameterValue(command, "i_operation", 'S');
            // Option 'B' under 'S' lists the authentication entries of the project in
            // io_id_project, mapped the same way as in GetInfoAuthentication.
            db.SetParameterValue(command, "i_option", 'B');
            db.SetParameterValue(command, "io_id_project", idProject);

            try
            {
                reader = db.ExecuteReader(command);

                while (reader.Read())
                {
                    ans.Add(ConstructGetInfoAuthentication(reader));
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return ans;
        }

        /// <summary>
        /// Obtiene los servidores y filtros del proyecto
        /// </summary>
        public List<ConectionSerFilt> GetConectionSerFilt(int idProject)
        {
            IDataReader reader = null;
            List<ConectionSerFilt> ans = new List<ConectionSerFilt>();

            db.SetParameterValue(command, "i_operation", 'S');
            // Option 'C' under 'S' returns the server and filter rows of this project, each mapped
            // by ConstructGetConectionSerFilt.
            db.SetParameterValue(command, "i_option", 'C');
            db.SetParameterValue(command, "io_id_project", idProject);

            try
            {
                reader = db.ExecuteReader(command);

                while (reader.Read())
                {
                    ans.Add(ConstructGetConectionSerFilt(reader));
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return ans;
        }

        /// <summary>
        /// Obtiene el connection string de necesario para obtebenr la conexion a la base de datos
        /// del proyectpo consumidor
        /// </summary>
        /// <returns>Connection string</returns>
        public ConnectionStringSettings GetConnectionString(int idProject, out bool isEncrypt)
        {
            IDataReader reader = null;
            // Starts as an empty ConnectionStringSettings, so a project with no row yields an
            // empty object rather than null.
            ConnectionStringSettings ans = new ConnectionStringSettings();

            db.SetParameterValue(command, "i_operation", 'S');
            db.SetParameterValue(command, "i_option", 'D');
            db.SetParameterValue(command, "io_id_project", idProject);
            // The out value must be assigned before the try because ExecuteReader may throw; it
            // stays false when no row comes back.
            isEncrypt = false;

            try
            {
                reader = db.ExecuteReader(command);

                // Only the first row is read; further rows are dropped when the reader closes in
                // finally.
                if (reader.Read())
                {
                    ans = ConstructGetConnectionString(reader, out isEncrypt);
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return ans;
        }

        /// <summary>
        /// Obtiene los proyectos necesarios para asignar un rol a los nuevos usuarios en el proyecto consumidor
        /// </summary>
        /// <returns>Los proyectos</returns>
        public List<ProjectsConfig> GetAsProjectsForNewUsers(int idProject)
        {
            IDataReader reader = null;
            List<ProjectsConfig> ans = new List<ProjectsConfig>();

            db.SetParameterValue(command, "i_operation", 'S');
            // Option 'E' under 'S' lists linked ids; each row becomes a ProjectsConfig whose Value
            // holds the id as text.
            db.SetParameterValue(command, "i_option", 'E');
            db.SetParameterValue(command, "io_id_project", idProject);

            try
            {
                reader = db.ExecuteReader(command);

                while (reader.Read())
                {
                    ans.Add(ConstructGetAsProjectsForNewUsers(reader));
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();

                }
            }
            return ans;
        }

        /// <summary>
        /// Obtiene los maps del proyectos consumuidor
        /// </summary>
        /// <returns>Coleccion de maps</returns>
        public List<MappingsInfo> GetMappings(int idProject)
        {
            IDataReader reader = null;
            List<MappingsInfo> ans = new List<MappingsInfo>();

            db.SetParameterValue(command, "i_operation", 'S');
            // Option 'F' under 'S' returns the mappings of this project together with their
            // values, which ConstructGetMappings reads from the VALUE column.
            db.SetParameterValue(command, "i_option", 'F');
            db.SetParameterValue(command, "io_id_project", idProject);
            try
            {
                reader = db.ExecuteReader(command);

                while (reader.Read())
                {
                    ans.Add(ConstructGetMappings(reader));
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return ans;
        }

        /// <summary>
        /// Obtiene los nombres de los maps
        /// </summary>
        public List<MappingsInfo> GetInfoMappings()
        {
            List<MappingsInfo> ans = new List<MappingsInfo>();

            IDataReader reader = null;

            db.SetParameterValue(command, "i_operation", 'S');
            // Option 'G' does not set a project id, and its rows go through
            // ConstructGetInfoMappings, which reads only ID_MAPPING and NAME.
            db.SetParameterValue(command, "i_option", 'G');

            try
            {
                reader = db.ExecuteReader(command);

                while (reader.Read())
                {
                    ans.Add(ConstructGetInfoMappings(reader));
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return ans;

        }


        /// <summary>
        /// Obtiene todos los authentica disponibles
        /// </summary>
        public List<InfoAuthentication> GetInfoAuthentication()
        {

            List<InfoAuthentication> ans = new List<InfoAuthentication>();

            IDataReader reader = null;

            db.SetParameterValue(command, "i_operation", 'S');
            // Option 'H' lists authentication entries without setting a project id; option 'B' is
            // the per-project variant, and both use ConstructGetInfoAuthentication.
            db.SetParameterValue(command, "i_option", 'H');

            try
            {
                reader = db.ExecuteReader(command);

                while (reader.Read())
                {
                    ans.Add(ConstructGetInfoAuthentication(reader));
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return ans;
        }

        /// <summary>
        /// Agrega un nuevo proyecto
        /// </summary>
        /// <param name="ConfigProject">Proyecto</param>
        /// <returns>Id del proyecto agregado</returns>
        public int Add(TenantConfigSection ConfigProject)
        {
            // Starting value only; it is replaced by what Convert.ToInt32 makes of io_id_project
            // after the procedure runs.
            int idProject = -1;

            IDataReader reader = null;


            try
            {
                // Operation 'I' with option 'A' inserts the project; io_id_project is not set
                // first, so the value sent in is whatever the last call on this instance left
                // there.
                db.SetParameterValue(command, "i_operation", 'I');
                db.SetParameterValue(command, "i_option", 'A');

                // Both i_name and i_database receive the same ConfigProject.Id value.
                db.SetParameterValue(command, "i_name", ConfigProject.Id);
                db.SetParameterValue(command, "i_database", ConfigProject.Id);
                db.SetParameterValue(command, "i_domain", ConfigProject.Domain);
                db.SetParameterValue(command, "i_userName", ConfigProject.UserName);
                db.SetParameterValue(command, "i_password", ConfigProject.Password);
                db.SetParameterValue(command, "i_order", ConfigProject.Order);
                // Bool settings reach Int32 parameters through Convert.ToInt32, true as 1 and
                // false as 0, which is the value ConstructGet compares against when it reads them
                // back.
                db.SetParameterValue(command, "i_modifyAd", Convert.ToInt32(ConfigProject.ModifyAD));
                db.SetParameterValue(command, "i_modifyDb", Convert.ToInt32(ConfigProject.ModifyDB));
                db.SetParameterValue(command, "i_period", ConfigProject.Period);
                db.SetParameterValue(command, "i_defaultPass", ConfigProject.DefaultPassword);
                db.SetParameterValue(command, "i_filterDb", ConfigProject.FilterDB);
                db.SetParameterValue(command, "i_pagesize", ConfigProject.PageSize);
                db.SetParameterValue(command, "i_defaultPath", ConfigProject.DefaultUserPath);
                db.SetParameterValue(command, "i_enable", Convert.ToInt32(ConfigProject.Enable));
                db.SetParameterValue(command, "i_profileId", ConfigProject.ProfileId);
                db.SetParameterValue(command, "i_uidLdap", ConfigProject.UidLdap);
                db.SetParameterValue(command, "i_port", ConfigProject.Port);
                db.SetParameterValue(command, "i_isDefault", Convert.ToInt32(ConfigProject.IsDefaultProject));
                db.SetParameterValue(command, "i_alterMethod", Convert.ToInt32(ConfigProject.AlternativeMethod));
                db.SetParameterValue(command, "i_ssl", Convert.ToInt32(ConfigProject.SSL));
                db.SetParameterValue(command, "i_default_company", ConfigProject.Default_Company);
                db.SetParameterValue(command, "i_company_load", ConfigProject.Company_Load);
                // IsEncrypt is passed as it is, without the Convert.ToInt32 used for the other
                // flags.
                db.SetParameterValue(command, "i_is_encrypt", ConfigProject.IsEncrypt);

                // Any rows the insert returns are not read; the reader only runs the procedure and
                // is closed in finally.
                reader = db.ExecuteReader(command);

                // The new id comes from the InputOutput parameter after the run, e.g. a boxed 15
                // becomes the int 15.
                idProject = Convert.ToInt32(db.GetParameterValue(command, "io_id_project"));
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            // An exception from ExecuteReader or Convert.ToInt32 propagates after the reader is
            // closed, so the caller never gets a partial id.
            return idProject;
        }

        /// <summary>
        /// Inserta un authentica al proyecto
        /// </summary>
        /// <param name="idAuthentica">Id de la conexion</param>
        /// <param name="idProject">Id del proyecto</param>
        public void SetAuthentication(int idAuthentica, int idProject)
        {
            IDataReader reader = null;

            try
            {

                // Option 'F' under 'I' links one authentication entry to the project, with its id
                // sent in i_authentiType, which Config declares as Int32.
                db.SetParameterValue(command, "i_operation", 'I');
                db.SetParameterValue(command, "i_option", 'F');
                db.SetParameterValue(command, "io_id_project", idProject);
                db.SetParameterValue(command, "i_authentiType", idAuthentica);

                reader = db.ExecuteReader(command);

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
        /// Inserta el server del filtro
        /// </summary>
        /// <param name="obj">Server y filtro del filtro</param>
        /// <param name="idProject">Id del proyecto</param>
        public void SetConectionSerFilt(ConectionSerFilt obj, int idProject)
        {
            IDataReader reader = null;

            try
            {

                // Option 'B' under 'I' stores one server and filter pair, so each pair needs its
                // own call.
                db.SetParameterValue(command, "i_operation", 'I');
                db.SetParameterValue(command, "i_option", 'B');
                db.SetParameterValue(command, "io_id_project", idProject);
                db.SetParameterValue(command, "i_server", obj.name);
                db.SetParameterValue(command, "i_filter", obj.filter);

                reader = db.ExecuteReader(command);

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
        /// Inserta el conectionstring
        /// </summary>
        /// <param name="obj">connection string</param>
        /// <param name="idProject">Id del proyecto</param>
        public void SetConnectionString(ConnectionStringSettings obj, int idProject,bool isEncrypt = true)
        {
            IDataReader reader = null;
            try
            {
                // Option 'C' under 'I' stores ConnectionString and ProviderName from obj;
                // isEncrypt is true when the caller leaves it out.
                db.SetParameterValue(command, "i_operation", 'I');
                db.SetParameterValue(command, "i_option", 'C');
                db.SetParameterValue(command, "io_id_project", idProject);
                db.SetParameterValue(command, "i_connectstring", obj.ConnectionString);
                db.SetParameterValue(command, "i_provider", obj.ProviderName);
                db.SetParameterValue(command, "i_is_encrypt", isEncrypt);
                
                reader = db.ExecuteReader(command);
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
        /// Inserta asdk-project
        /// </summary>
        /// <param name="idAsdk">Id de asdk</param>
        /// <param name="idProject">Id del proyectos</param>
        public void SetAsProjectsForNewUsers(int idAsdk, int idProject)
        {
            IDataReader reader = null;

            try
            {

                // Option 'D' under 'I' links one id, sent in i_asdkproject, to the project;
                // GetAsProjectsForNewUsers reads these links back.
                db.SetParameterValue(command, "i_operation", 'I');
                db.SetParameterValue(command, "i_option", 'D');
                db.SetParameterValue(command, "io_id_project", idProject);
                db.SetParameterValue(command, "i_asdkproject", idAsdk);

                reader = db.ExecuteReader(command);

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
        /// Inserta un map
        /// </summary>
        /// <param name="idMapping">Id del mapping</param>
        /// <param name="valueMapping">Valor del mapping</param>
        /// <param name="idProject">Id del proyecto</param>
        public void SetMappings(int idMapping, string valueMapping, int idProject)
        {

            IDataReader reader = null;

            try
            {
                // Option 'E' under 'I' stores one value for one mapping id of the project, so each
                // mapping needs its own call.
                db.SetParameterValue(command, "i_operation", 'I');
                db.SetParameterValue(command, "i_option", 'E');
                db.SetParameterValue(command, "io_id_project", idProject);
                db.SetParameterValue(command, "i_mapping_id", idMapping);
                db.SetParameterValue(command, "i_value_mapping", valueMapping);

                reader = db.ExecuteReader(command);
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
        /// Actualiza los datos del proyecto
        /// </summary>
        /// <param name="ConfigProject">Proyecto</param>
        public void Update(TenantConfigSection ConfigProject)
        {

            IDataReader reader = null;

            try
            {

                // Operation 'U' with option 'A' sends the same fields as Add, but the project is
                // picked by ConfigProject.IdProjectDb, which ConstructGet fills from ID_PROJECT.
                db.SetParameterValue(command, "i_operation", 'U');
                db.SetParameterValue(command, "i_option", 'A');
                db.SetParameterValue(command, "io_id_project", ConfigProject.IdProjectDb);

                db.SetParameterValue(command, "i_name", ConfigProject.Id);
                db.SetParameterValue(command, "i_database", ConfigProject.Id);
                db.SetParameterValue(command, "i_domain", ConfigProject.Domain);
                db.SetParameterValue(command, "i_userName", ConfigProject.UserName);
                db.SetParameterValue(command, "i_password", ConfigProject.Password);
                db.SetParameterValue(command, "i_order", ConfigProject.Order);
                db.SetParameterValue(command, "i_modifyAd", Convert.ToInt32(ConfigProject.ModifyAD));
                db.SetParameterValue(command, "i_modifyDb", Convert.ToInt32(ConfigProject.ModifyDB));
                db.SetParameterValue(command, "i_period", ConfigProject.Period);
                db.SetParameterValue(command, "i_defaultPass", ConfigProject.DefaultPassword);
                db.SetParameterValue(command, "i_filterDb", ConfigProject.FilterDB);
                db.SetParameterValue(command, "i_pagesize", ConfigProject.PageSize);
                db.SetParameterValue(command, "i_defaultPath", ConfigProject.DefaultUserPath);
                db.SetParameterValue(command, "i_enable", Convert.ToInt32(ConfigProject.Enable));
                db.SetParameterValue(command, "i_profileId", ConfigProject.ProfileId);
                db.SetParameterValue(command, "i_uidLdap", ConfigProject.UidLdap);
                db.SetParameterValue(command, "i_port", ConfigProject.Port);
                db.SetParameterValue(command, "i_isDefault", Convert.ToInt32(ConfigProject.IsDefaultProject));
                db.SetParameterValue(command, "i_alterMethod", Convert.ToInt32(ConfigProject.AlternativeMethod));
                db.SetParameterValue(command, "i_ssl", Convert.ToInt32(ConfigProject.SSL));
                db.SetParameterValue(command, "i_default_company", ConfigProject.Default_Company);
                db.SetParameterValue(command, "i_company_load", ConfigProject.Company_Load);
                db.SetParameterValue(command, "i_is_encrypt", ConfigProject.IsEncrypt);

                // As in Add, no rows are read and no output value is read back.
                reader = db.ExecuteReader(command);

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
        /// Elimina el proyecto
        /// </summary>
        /// <param name="idProject">Id del proyecto a eliminar</param>
        public void DeleteProject(int idProject)
        {

            IDataReader reader = null;

            try
            {

                // Operation 'D' with option 'A' targets the project row itself; server and filter
                // rows, the connection string, linked ids and authentication entries have their
                // own delete methods with options 'B' to 'E'.
                db.SetParameterValue(command, "i_operation", 'D');
                db.SetParameterValue(command, "i_option", 'A');
                db.SetParameterValue(command, "io_id_project", idProject);


                reader = db.ExecuteReader(command);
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
        /// Elimina el filtro de base de datos de un proyecto
        /// </summary>
        /// <param name="idProject">Id del proyecto</param>
        public void DeleteConectionSerFilt(int idProject)
        {

            IDataReader reader = null;

            try
            {

                // Only the project id is sent, with no server or filter value, unlike
                // SetConectionSerFilt, which sends one pair per call.
                db.SetParameterValue(command, "i_operation", 'D');
                db.SetParameterValue(command, "i_option", 'B');
                db.SetParameterValue(command, "io_id_project", idProject);


                reader = db.ExecuteReader(command);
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
        /// Elimina el connection string de proyecto
        /// </summary>
        /// <param name="idProject">Id del proyecto</param>
        public void DeleteConnectionString(int idProject)
        {

            IDataReader reader = null;

            try
            {

                // Only io_id_project is set here, while i_connectstring and i_provider still hold
                // whatever an earlier call put on the shared command.
                db.SetParameterValue(command, "i_operation", 'D');
                db.SetParameterValue(command, "i_option", 'C');
                db.SetParameterValue(command, "io_id_project", idProject);


                reader = db.ExecuteReader(command);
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
        /// Elimina los proyectos a usar al crear un usuario
        /// </summary>
        /// <param name="idProject">Id del proyecto</param>
        public void DeleteProjectsUsers(int idProject)
        {

            IDataReader reader = null;

            try
            {

                // Option 'D' under 'D' matches the links written by SetAsProjectsForNewUsers,
                // which also uses option 'D' under 'I'.
                db.SetParameterValue(command, "i_operation", 'D');
                db.SetParameterValue(command, "i_option", 'D');
                db.SetParameterValue(command, "io_id_project", idProject);


                reader = db.ExecuteReader(command);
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
        /// Elimina el authentica de proyecto
        /// </summary>
        /// <param name="idProject">Id del proyecto</param>
        public void DeleteAuthentication(int idProject)
        {

            IDataReader reader = null;

            try
            {

                // Option 'E' here pairs with SetAuthentication, which writes under option 'F', so
                // option letters for a list are not the same between insert and delete.
                db.SetParameterValue(command, "i_operation", 'D');
                db.SetParameterValue(command, "i_option", 'E');
                db.SetParameterValue(command, "io_id_project", idProject);

                reader = db.ExecuteReader(command);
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
        /// Maps one row to a TenantConfigSection by column name rather than by position, so column
        /// order does not matter. Unknown columns are ignored, and a NULL column leaves the
        /// matching property at the value a new object starts with.
        /// </summary>
        public TenantConfigSection ConstructGet(IDataReader reader)
        {
            TenantConfigSection obj = new TenantConfigSection();

            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!reader.IsDBNull(i))
                {
                    // ToUpper makes the match case-insensitive, e.g. a column returned as
                    // user_name still lands in the USER_NAME case.
                    switch (reader.GetName(i).ToUpper())
                    {
                        case "ID_PROJECT":
                            obj.IdProjectDb = reader.GetInt32(i);
                            break;
                        case "NAME":
                            obj.Id = reader.GetString(i);
                            break;
                        case "DOMAIN":
                            obj.Domain = reader.GetString(i);
                            break;
                        case "USER_NAME":
                            obj.UserName = reader.GetString(i);
                            break;
                        case "PASSWORD":
                            obj.Password = reader.GetString(i);
                            break;
                        case "ORDER_SYNC":
                            obj.Order = reader.GetInt32(i);
                            break;
                        case "MODIFY_AD":
                            // Only exactly 1 counts as true here and in the other flags read with
                            // GetInt32 below; 0, 2 or -1 all give false.
                            obj.ModifyAD = reader.GetInt32(i) == 1 ? true : false;
                            break;
                        case "MODIFY_DB":
                            obj.ModifyDB = reader.GetInt32(i) == 1 ? true : false;
                            break;
                        case "PERIOD":
                            // PERIOD is read as a decimal and then converted to double, e.g. 1.5
                            // becomes 1.5; a column of another type makes GetDecimal throw.
                            obj.Period = Convert.ToDouble(reader.GetDecimal(i));
                            break;
                        case "DEFAULT_PASSWORD":
                            obj.DefaultPassword = reader.GetString(i);
                            break;
                        case "FILTERDB":
                            obj.FilterDB = reader.GetString(i);
                            break;
                        case "PAGESIZE":
                            obj.PageSize = reader.GetInt32(i);
                            break;
                        case "AD_WRITE_PATH":
                            obj.DefaultUserPath = reader.GetString(i);
                            break;
                        case "ENABLE":
                            // ENABLE is read as text, not as a number: spaces around it are
                            // trimmed, so ' 1' gives true, while '01' or 'true' give false.
                            obj.Enable = reader.GetString(i).Trim() == "1" ? true : false;
                            break;
                        case "PROFILE_ID":
                            obj.ProfileId = reader.GetInt32(i);
                            break;
                        case "UIDLDAP":
                            obj.UidLdap = reader.GetString(i);
                            break;
                        case "PORT":
                            obj.Port = reader.GetString(i);
                            break;
                        case "IS_DEFAULT":
                            obj.IsDefaultProject = reader.GetInt32(i) == 1 ? true : false;
                            break;
                        case "ALTERNATIVE_METHOD":
                            obj.AlternativeMethod = reader.GetInt32(i) == 1 ? true : false;
                            break;
                        case "SSL":
                            obj.SSL = reader.GetInt32(i) == 1 ? true : false;
                            break;
                        // The column read is COMPANY_LOAD_DESC, which fills the same property that
                        // Add and Update send as i_company_load.
                        case "COMPANY_LOAD_DESC":
                            obj.Company_Load = reader.GetString(i);
                            break;
                        case "DEFAULT_COMPANY":
                            obj.Default_Company = reader.GetInt32(i);
                            break;
                        case "IS_ENCRYPT":
                            // Any non-zero IS_ENCRYPT counts as true, e.g. 2 gives true, unlike
                            // the flags above that need exactly 1.
                            obj.IsEncrypt = reader.GetInt32(i) != 0;
                            break;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Reads ID, SERVER and FILTER by name; a NULL column leaves that field as the new object
        /// had it.
        /// </summary>
        public ConectionSerFilt ConstructGetConectionSerFilt(IDataReader reader)
        {

            ConectionSerFilt obj = new ConectionSerFilt();

            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!reader.IsDBNull(i))
                {
                    switch (reader.GetName(i).ToUpper())
                    {
                        case "ID":
                            obj.connectionId = reader.GetInt32(i);
                            break;
                        case "SERVER":
                            obj.name = reader.GetString(i);
                            break;
                        case "FILTER":
                            obj.filter = reader.GetString(i);
                            break;

                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Fills the settings from CONNECTION_STRING and PROVIDER_NAME and reports IS_ENCRYPT
        /// separately through isEncrypt, since ConnectionStringSettings has no member for it. A
        /// NULL or absent IS_ENCRYPT leaves isEncrypt false, and any non-zero value makes it true.
        /// </summary>
        public ConnectionStringSettings ConstructGetConnectionString(IDataReader reader, out bool isEncrypt)
        {
            ConnectionStringSettings obj = new ConnectionStringSettings();
            isEncrypt = false;

            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!reader.IsDBNull(i))
                {
                    switch (reader.GetName(i).ToUpper())
                    {
                        case "CONNECTION_STRING":
                            obj.ConnectionString = reader.GetString(i);
                            break;
                        case "PROVIDER_NAME":
                            obj.ProviderName = reader.GetString(i);
                            break;
                        case "IS_ENCRYPT":
                            isEncrypt = reader.GetInt32(i) != 0;
                            break;


                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Only ID_ASDK_PROJECT is used; the int becomes text, e.g. 42 becomes "42", and a NULL
        /// leaves Value as the new object had it.
        /// </summary>
        public ProjectsConfig ConstructGetAsProjectsForNewUsers(IDataReader reader)
        {
            ProjectsConfig obj = new ProjectsConfig();

            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!reader.IsDBNull(i))
                {
                    switch (reader.GetName(i).ToUpper())
                    {
                        case "ID_ASDK_PROJECT":
                            obj.Value = Convert.ToString(reader.GetInt32(i));
                            break;
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Reads ID_MAPPING, NAME and VALUE for the mappings of one project returned to
        /// GetMappings.
        /// </summary>
        public MappingsInfo ConstructGetMappings(IDataReader reader)
        {
            MappingsInfo obj = new MappingsInfo();

            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!reader.IsDBNull(i))
                {
                    switch (reader.GetName(i).ToUpper())
                    {
                        case "ID_MAPPING":
                            obj.Id = reader.GetInt32(i);
                            break;
                        case "NAME":
                            obj.Name = reader.GetString(i);
                            break;
                        case "VALUE":
                            obj.Value = reader.GetString(i);
                            break;

                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Works like ConstructGetMappings without the VALUE case, so a VALUE column in the row is
        /// ignored.
        /// </summary>
        public MappingsInfo ConstructGetInfoMappings(IDataReader reader)
        {
            MappingsInfo obj = new MappingsInfo();

            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!reader.IsDBNull(i))
                {
                    switch (reader.GetName(i).ToUpper())
                    {
                        case "ID_MAPPING":
                            obj.Id = reader.GetInt32(i);
                            break;
                        case "NAME":
                            obj.Name = reader.GetString(i);
                            break;

                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Reads ID_AUTHENTICA and NAME; GetAuthentication and GetInfoAuthentication both build
        /// their lists with it.
        /// </summary>
        public InfoAuthentication ConstructGetInfoAuthentication(IDataReader reader)
        {
            InfoAuthentication obj = new InfoAuthentication();

            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!reader.IsDBNull(i))
                {
                    switch (reader.GetName(i).ToUpper())
                    {
                        case "ID_AUTHENTICA":
                            obj.Id = reader.GetInt32(i);
                            break;
                        case "NAME":
                            obj.Name = reader.GetString(i);
                            break;

                    }
                }
            }
            return obj;
        }
    }
}
