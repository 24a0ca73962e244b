/*
 * Holds one database connection as separate fields and converts it to and from a connection
 * string. The string constructor parses with DbConnectionStringBuilder, accepts two key spellings
 * per field and maps the provider name to an engine. ToString writes the fields back in one of two
 * forms, and Provider turns the engine back into a provider name.
 */
using System.Data.Common;

namespace Renlaza.DBSynchronization.Data.Objects
{
    /// <summary>
    /// Connection of a project to its database. ToString gives the connection string in the form
    /// the rest of the program writes: server/database for SQL Server, data source otherwise.
    /// </summary>
    public class DataBaseConnectionInfo
    {
        public const string SqlClientProvider = "System.Data.SqlClient";
        public const string OracleProvider = "System.Data.OracleClient";

        public BdEngineType Type { get; set; }
        public string Server { get; set; } = "";
        public string Database { get; set; } = "";
        public string UserName { get; set; } = "";
        public string Password { get; set; } = "";

        public DataBaseConnectionInfo()
        {
        }

        /// <summary>
        /// Reads a connection string written by ToString (or by the configurator).
        /// </summary>
        public DataBaseConnectionInfo(string connectionString, string providerName)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            // A null string is read as empty, which leaves every field as "".
            builder.ConnectionString = connectionString ?? "";
            // The builder matches keys without regard to case, so "Data Source=x" and "data
            // source=x" both set Server to "x".
            Server = Read(builder, "server", "data source");
            Database = Read(builder, "database", "initial catalog");
            UserName = Read(builder, "user id", "uid");
            Password = Read(builder, "password", "pwd");
            // Any provider name other than the two constants, null included, gives OTHER, for
            // which Provider returns "".
            if (providerName == SqlClientProvider)
                Type = BdEngineType.SqlServer;
            else if (providerName == OracleProvider)
                Type = BdEngineType.Oracle;
            else
                Type = BdEngineType.OTHER;
        }

        /// <summary>Provider name of the engine.</summary>
        public string Provider
        {
            get
            {
                switch (Type)
                {
                    case BdEngineType.SqlServer: return SqlClientProvider;
                    case BdEngineType.Oracle: return OracleProvider;
                    default: return "";
                }
            }
        }

        private static string Read(DbConnectionStringBuilder builder, string key, string otherKey)
        {
            object value;
            // The first key wins when both are present: "server=a; data source=b" gives Server
            // "a".
            if (builder.TryGetValue(key, out value) || builder.TryGetValue(otherKey, out value))
                return value.ToString();
            return "";
        }

        public override string ToString()
        {
            if (Type == BdEngineType.SqlServer)
                return "server=" + Server + "; database=" + Database + "; user id=" + UserName + "; password=" + Password;
            // Oracle and OTHER both use this form, which has no database. A string written here
            // and read back by the constructor therefore leaves Database as "".
            return "data source=" + Server + "; Persist Security Info=True; user id=" + UserName + "; password=" + Password;
        }
    }
}
