// Stand-in for Enterprise Library's Data Access Application Block (Microsoft.Practices.EnterpriseLibrary.Data),
// which no package registry serves. It does the real work through MySqlConnector against the
// MariaDB that stands in here for SQL Server and Oracle. Only the members the program calls exist.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>A database reached through one connection string.</summary>
    public abstract class Database
    {
        private readonly string connectionString;

        protected Database(string connectionString)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(connectionString);
            Complete(builder);
            this.connectionString = builder.ConnectionString;
        }

        /// <summary>Lets an engine fill in what its connection strings leave out.</summary>
        protected virtual void Complete(MySqlConnectionStringBuilder builder)
        {
        }

        public DbConnection CreateConnection()
        {
            return new MySqlConnection(connectionString);
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return new MySqlCommand(storedProcedureName) { CommandType = CommandType.StoredProcedure };
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType)
        {
            AddParameter(command, name, dbType, ParameterDirection.Input, "", DataRowVersion.Default, null);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, ParameterDirection.Input, "", DataRowVersion.Default, value);
        }

        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            AddParameter(command, name, dbType, ParameterDirection.Output, "", DataRowVersion.Default, null);
            command.Parameters[command.Parameters.Count - 1].Size = size;
        }

        public void AddParameter(DbCommand command, string name, DbType dbType, ParameterDirection direction,
            string sourceColumn, DataRowVersion sourceVersion, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Direction = direction;
            parameter.SourceColumn = sourceColumn;
            parameter.SourceVersion = sourceVersion;
            parameter.Value = ToDbValue(value);
            command.Parameters.Add(parameter);
        }

        public void SetParameterValue(DbCommand command, string parameterName, object value)
        {
            Find(command, parameterName).Value = ToDbValue(value);
        }

        public object GetParameterValue(DbCommand command, string name)
        {
            return Find(command, name).Value;
        }

        /// <summary>
        /// Runs the command on a connection of its own; closing the reader closes the connection
        /// and fills the output parameters.
        /// </summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            // A reader the caller left open on this command is closed with its connection first.
            if (command.Connection != null && command.Connection.State != ConnectionState.Closed)
                command.Connection.Close();
            DbConnection connection = CreateConnection();
            connection.Open();
            try
            {
                command.Connection = connection;
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Close();
                throw;
            }
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteNonQuery();
            }
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            DataSet result = new DataSet();
            using (IDataReader reader = ExecuteReader(command))
            {
                result.Load(reader, LoadOption.OverwriteChanges, "Table");
            }
            return result;
        }

        /// <summary>Parameters are found by name, ignoring case and a leading '@'.</summary>
        private static DbParameter Find(DbCommand command, string name)
        {
            string wanted = name.TrimStart('@');
            foreach (DbParameter parameter in command.Parameters)
            {
                if (string.Equals(parameter.ParameterName.TrimStart('@'), wanted, StringComparison.OrdinalIgnoreCase))
                    return parameter;
            }
            throw new ArgumentException("Parameter '" + name + "' not found in the command.");
        }

        private static object ToDbValue(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is char)
                return value.ToString();
            return value;
        }
    }

    /// <summary>Creates databases from the application's configuration file.</summary>
    public static class DatabaseFactory
    {
        /// <summary>The database named by dataConfiguration's defaultDatabase.</summary>
        public static Database CreateDatabase()
        {
            ConfigurationManager.RefreshSection("dataConfiguration");
            Configuration.DatabaseSettings settings = (Configuration.DatabaseSettings)ConfigurationManager.GetSection("dataConfiguration");
            if (settings == null || string.IsNullOrEmpty(settings.DefaultDatabase))
                throw new ConfigurationErrorsException("The dataConfiguration section names no defaultDatabase.");
            return CreateDatabase(settings.DefaultDatabase);
        }

        /// <summary>The database of the named connection string; Oracle providers get an OracleDatabase.</summary>
        public static Database CreateDatabase(string name)
        {
            // Read from the configuration file as it stands now: under Mono, RefreshSection does not
            // make ConfigurationManager.ConnectionStrings see a string saved after the start.
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            ConnectionStringSettings settings = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings[name];
            if (settings == null)
                throw new ConfigurationErrorsException("The connection string '" + name + "' does not exist.");
            if ((settings.ProviderName ?? "").IndexOf("Oracle", StringComparison.OrdinalIgnoreCase) >= 0)
                return new Oracle.OracleDatabase(settings.ConnectionString);
            return new Sql.SqlDatabase(settings.ConnectionString);
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Configuration
{
    /// <summary>The dataConfiguration section: which connection string is the default.</summary>
    public class DatabaseSettings : System.Configuration.ConfigurationSection
    {
        [System.Configuration.ConfigurationProperty("defaultDatabase", DefaultValue = "")]
        public string DefaultDatabase
        {
            get { return (string)this["defaultDatabase"]; }
            set { this["defaultDatabase"] = value; }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    /// <summary>SQL Server database; MariaDB stands in for it.</summary>
    public class SqlDatabase : Database
    {
        public SqlDatabase(string connectionString) : base(connectionString)
        {
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Oracle
{
    /// <summary>
    /// Oracle database; MariaDB stands in for it. An Oracle connection names no database (the
    /// user is the schema), so the user's name is taken as the database.
    /// </summary>
    public class OracleDatabase : Database
    {
        public OracleDatabase(string connectionString) : base(connectionString)
        {
        }

        protected override void Complete(MySqlConnectionStringBuilder builder)
        {
            if (string.IsNullOrEmpty(builder.Database))
                builder.Database = builder.UserID;
        }
    }
}
