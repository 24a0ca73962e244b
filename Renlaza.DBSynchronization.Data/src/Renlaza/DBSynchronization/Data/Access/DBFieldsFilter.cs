/*
 * Runs one stored procedure, PRC_AFW_ADS_FIELDSFILTER, against either SQL Server or Oracle. It
 * lists field filter entries by field type and checks a filter string. A constructor picks the
 * engine and fills sqlDB or oraDB, then GetConfig builds a single command whose parameters every
 * later call reuses, changing only the values it needs. Each public method takes the engine type
 * again and must be given the one the instance was built for, since the other engine field stays
 * null. Failures are traced and turned into an empty list or false rather than thrown.
 */
using Renlaza.DBSynchronization.Data.Objects;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;

namespace Renlaza.DBSynchronization.Data.Access
{
    public class DBFieldsFilter
    {
        /// <summary>
        /// Set only by the parameterless constructor, which hands it on as sqlDB or oraDB; the
        /// methods go through those.
        /// </summary>
        Database _db;
        /// <summary>
        /// At most one of sqlDB and oraDB is non-null after construction; the methods choose
        /// between them by the providerType they are passed, not by checking which one is set.
        /// </summary>
        SqlDatabase sqlDB;
        OracleDatabase oraDB;
        /// <summary>
        /// Built once by GetConfig and shared by both public methods. Parameter values set by one
        /// call stay on the command for the next, so an i_filter set by validateFilter is still
        /// sent by a later ListFieldFilterInfo.
        /// </summary>
        DbCommand _cmdSync;

        /// <summary>
        /// Only read by TraceMessage, to tag trace lines with the tenant.
        /// </summary>
        string _tenantName;
        public string TenantName
        {
            set { _tenantName = value; }
            get { return _tenantName; }
        }

        /// <summary>
	    /// Constructor
	    /// </summary>
        public DBFieldsFilter()
        {
            // Reads the default database from the Enterprise Library configuration; each as cast
            // yields null for the engine it is not.
            _db = DatabaseFactory.CreateDatabase();
            sqlDB = _db as SqlDatabase;
            oraDB = _db as OracleDatabase;
            // Anything that is not an OracleDatabase is configured as SQL Server.
            GetConfig(oraDB != null ? BdEngineType.Oracle : BdEngineType.SQLServer);
        }

        /// <summary>
        /// Constructor for data access
        /// </summary>
        /// <param name="connectionString">Connection string for conection</param>
        /// <param name="providerType">Data base provider type</param>
        public DBFieldsFilter(String connectionString, BdEngineType providerType)
        {
            // Only the engine field matching providerType is created here; a value outside the two
            // cases leaves both fields null.
            switch (providerType)
            {
                case BdEngineType.SQLServer:
                    // A null connectionString throws here through ToString, before any database
                    // object exists.
                    sqlDB = new SqlDatabase(connectionString.ToString());
                    break;
                case BdEngineType.Oracle:
                    oraDB = new OracleDatabase(connectionString.ToString());
                    break;
            }

            GetConfig(providerType);
        }

        /// <summary>
        /// Declares every parameter once with placeholder values: three string inputs that the
        /// public methods fill per call, and two outputs for an error code and message, reset to
        /// null. The two branches differ only in which engine object they use.
        /// </summary>
        private void GetConfig(BdEngineType providerType)
        {
            switch (providerType)
            {
                case BdEngineType.SQLServer:
                    _cmdSync = sqlDB.GetStoredProcCommand("PRC_AFW_ADS_FIELDSFILTER");
                    sqlDB.AddInParameter(_cmdSync, "i_operation", DbType.String, ' ');
                    sqlDB.AddInParameter(_cmdSync, "i_option", DbType.String, ' ');
                    sqlDB.AddInParameter(_cmdSync, "i_filter", DbType.String, ' ');
                    sqlDB.AddOutParameter(_cmdSync, "o_err_cod", DbType.Int32, 32);
                    sqlDB.AddOutParameter(_cmdSync, "o_err_msg", DbType.String, 255);
                    sqlDB.SetParameterValue(_cmdSync, "o_err_cod", null);
                    sqlDB.SetParameterValue(_cmdSync, "o_err_msg", null);
                    break;
                case BdEngineType.Oracle:
                    _cmdSync = oraDB.GetStoredProcCommand("PRC_AFW_ADS_FIELDSFILTER");
                    oraDB.AddInParameter(_cmdSync, "i_operation", DbType.String, ' ');
                    oraDB.AddInParameter(_cmdSync, "i_option", DbType.String, ' ');
                    oraDB.AddInParameter(_cmdSync, "i_filter", DbType.String, ' ');
                    oraDB.AddOutParameter(_cmdSync, "o_err_cod", DbType.Int32, 32);
                    oraDB.AddOutParameter(_cmdSync, "o_err_msg", DbType.String, 255);
                    oraDB.SetParameterValue(_cmdSync, "o_err_cod", null);
                    oraDB.SetParameterValue(_cmdSync, "o_err_msg", null);
                    break;
            }
        }

        /// <summary>
        /// Retrieved field filter by option selected
        /// </summary>
        /// <param name="type">Type field</param>
        /// <param name="providerType">Data base provider</param>
        /// <returns>List db fields</returns>
        public List<DbFieldsFilterInfo> ListFieldFilterInfo(FieldsTypesFilterDB type, BdEngineType providerType)
        {
            // Operation 'S' is combined with one option letter per field type, BOOL as 'A' through
            // OTHERS as 'G'. A type outside these seven cases sets no option, so i_option keeps
            // the value from the previous call on this instance.
            switch (providerType)
            {
                case BdEngineType.SQLServer:
                    sqlDB.SetParameterValue(_cmdSync, "i_operation", 'S');
                    switch (type)
                    {
                        case FieldsTypesFilterDB.BOOL:
                            sqlDB.SetParameterValue(_cmdSync, "i_option", 'A');
                            break;
                        case FieldsTypesFilterDB.DATE:
                            sqlDB.SetParameterValue(_cmdSync, "i_option", 'B');
                            break;
                        case FieldsTypesFilterDB.INT16:
                            sqlDB.SetParameterValue(_cmdSync, "i_option", 'C');
                            break;
                        case FieldsTypesFilterDB.INT32:
                            sqlDB.SetParameterValue(_cmdSync, "i_option", 'D');
                            break;
                        case FieldsTypesFilterDB.INT64:
                            sqlDB.SetParameterValue(_cmdSync, "i_option", 'E');
                            break;
                        case FieldsTypesFilterDB.STRING:
                            sqlDB.SetParameterValue(_cmdSync, "i_option", 'F');
                            break;
                        case FieldsTypesFilterDB.OTHERS:
                            sqlDB.SetParameterValue(_cmdSync, "i_option", 'G');
                            break;
                    }

                    break;
                case BdEngineType.Oracle:
                    oraDB.SetParameterValue(_cmdSync, "i_operation", 'S');
                    switch (type)
                    {
                        case FieldsTypesFilterDB.BOOL:
                            oraDB.SetParameterValue(_cmdSync, "i_option", 'A');
                            break;
                        case FieldsTypesFilterDB.DATE:
                            oraDB.SetParameterValue(_cmdSync, "i_option", 'B');
                            break;
                        case FieldsTypesFilterDB.INT16:
                            oraDB.SetParameterValue(_cmdSync, "i_option", 'C');
                            break;
                        case FieldsTypesFilterDB.INT32:
                            oraDB.SetParameterValue(_cmdSync, "i_option", 'D');
                            break;
                        case FieldsTypesFilterDB.INT64:
                            oraDB.SetParameterValue(_cmdSync, "i_option", 'E');
                            break;
                        case FieldsTypesFilterDB.STRING:
                            oraDB.SetParameterValue(_cmdSync, "i_option", 'F');
                            break;
                        case FieldsTypesFilterDB.OTHERS:
                            oraDB.SetParameterValue(_cmdSync, "i_option", 'G');
                            break;
                    }
                    break;
            }

            // The list exists before the query, so the caller always gets a list: empty when
            // nothing matched or when the call failed.
            IDataReader reader = null;
            List<DbFieldsFilterInfo> fields = new List<DbFieldsFilterInfo>();
            
            try
            {
                switch (providerType)
                {
                    case BdEngineType.SQLServer:
                        reader = sqlDB.ExecuteReader(_cmdSync);
                        break;
                    case BdEngineType.Oracle:
                        reader = oraDB.ExecuteReader(_cmdSync);
                        break;
                }

                // Each row becomes one DbFieldsFilterInfo through Factory; if a later row fails to
                // map, the rows already added are still returned.
                while (reader.Read())
                {
                    fields.Add(Factory.CreateFieldFilterInfo(reader));
                }
            }
            catch (Exception ex)
            {
                // Errors are traced and swallowed, so an empty result looks the same as a failure.
                // This includes the null reader left when providerType matches neither case.
                Trace.WriteLine(ex);
            }
            finally
            {
                if (reader != null)
                {
                    // Runs after success or failure alike; reader is null only when execution
                    // never returned one.
                    reader.Close();
                }
            }
            
            return fields;
        }

        /// <summary>
        /// Write trace message
        /// </summary>
        /// <param name="msg">Trace message</param>
        private void TraceMessage(string msg)
        {
            // Prefixes each message with RENLAZA SYNC and the tenant name; a null TenantName
            // formats as an empty slot.
            Trace.WriteLine(String.Format("RENLAZA SYNC {0} {1}", _tenantName, msg));
        }

        /// <summary>
        /// Validate filter
        /// </summary>
        /// <param name="filter">Filter</param>
        /// <param name="providerType">Data base provider type</param>
        /// <returns></returns>
        public bool validateFilter(string filter, BdEngineType providerType)
        {
            // result starts true and is set to false only in the catch. So the method returns true
            // whenever the procedure runs and its reader can be read, even with zero rows; a
            // filter that makes the call throw returns false.
            bool result = true;

            switch (providerType)
            {
                case BdEngineType.SQLServer:
                    // Operation 'S' with option 'H' selects the check of the filter passed in
                    // i_filter.
                    sqlDB.SetParameterValue(_cmdSync, "i_operation", 'S');
                    sqlDB.SetParameterValue(_cmdSync, "i_option", 'H');
                    sqlDB.SetParameterValue(_cmdSync, "i_filter", filter);
                    break;
                case BdEngineType.Oracle:
                    oraDB.SetParameterValue(_cmdSync, "i_operation", 'S');
                    oraDB.SetParameterValue(_cmdSync, "i_option", 'H');
                    oraDB.SetParameterValue(_cmdSync, "i_filter", filter);
                    break;
            }

            IDataReader reader = null;
            try
            {
                switch (providerType)
                {
                    case BdEngineType.SQLServer:
                        reader = sqlDB.ExecuteReader(_cmdSync);
                        break;
                    case BdEngineType.Oracle:
                        reader = oraDB.ExecuteReader(_cmdSync);
                        break;
                }


                // The Read only has to complete without throwing; whether it finds a row does not
                // change result.
                if (reader.Read())
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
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
    }
}
