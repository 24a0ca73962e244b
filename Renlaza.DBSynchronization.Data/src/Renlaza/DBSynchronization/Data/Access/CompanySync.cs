/*
 * Wraps two stored procedures, PRC_AFW_ADSYNC_QUERY for stored query definitions and their
 * parameters, and PRC_AFW_ADSYNC_QUERY_EXECUTOR for running a stored query. Both commands are
 * built once by Config, called from each constructor, and then reused by every data method. Each
 * data method sets some parameter values, runs the command through a reader and closes that reader
 * in a finally block. The first procedure's action is chosen by an operation letter (S, I, U or D)
 * and an option letter (A to D). Parameter values are never cleared, so values set by one call are
 * still sent on the next unless overwritten. ContructQuery and ContructQueryParams turn reader
 * rows into Query and QueryParams objects by column name.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using Renlaza.DBSynchronization.Data.Objects;
using System.Collections.Generic;
using System;




namespace Renlaza.DBSynchronization.Data.Access
{
    /// <summary>
    /// Each instance owns one Database and two commands, so the parameter values left by one call
    /// belong to that instance only.
    /// </summary>
    public class CompanySync
    {
        #region variables

        private Database db;
        /// <summary>
        /// Command for PRC_AFW_ADSYNC_QUERY, shared by every read and write method; its parameter
        /// list is fixed in Config and never changes afterwards.
        /// </summary>
        private DbCommand command;
        /// <summary>
        /// Command for PRC_AFW_ADSYNC_QUERY_EXECUTOR, used only by ExecuteQuery.
        /// </summary>
        private DbCommand executorCommand;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanySync"/> class.
        /// </summary>
        /// <param name="dataBase">The data base.</param>
        public CompanySync(string dataBase)
        {
            // The name selects a configured connection; Config must run right after so that both
            // commands exist before any method uses them.
            db = DatabaseFactory.CreateDatabase(dataBase);
            Config();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CompanySync"/> class.
        /// </summary>
        public CompanySync()
        {
            // Uses the default database from the Enterprise Library configuration.
            db = DatabaseFactory.CreateDatabase();
            Config();
        }

        #region Methods

        /// <summary>
        /// Configs this instance.
        /// </summary>
        private void Config()
        {
            // Methods later address each parameter by the name given here, so renaming one means
            // renaming it in every SetParameterValue call too.
            command = db.GetStoredProcCommand("PRC_AFW_ADSYNC_QUERY");
            db.AddInParameter(command, "i_operation", DbType.String);
            db.AddInParameter(command, "i_option", DbType.String);
            // io_query_id and io_param_id are InputOutput, so they carry an id in and also return
            // the id the procedure writes, which AddQuery and AddQueryParams read back; both start
            // as null.
            db.AddParameter(command, "io_query_id", DbType.Int32, ParameterDirection.InputOutput, "", DataRowVersion.Current, 32);
            db.SetParameterValue(command, "io_query_id", null);
            db.AddInParameter(command, "i_project_id", DbType.Int32);
            db.AddParameter(command, "io_param_id", DbType.Int32, ParameterDirection.InputOutput, "", DataRowVersion.Current, 32);
            db.SetParameterValue(command, "io_param_id", null);
            db.AddInParameter(command, "i_sentence", DbType.String);
            db.AddInParameter(command, "i_destination_table", DbType.String);
            db.AddInParameter(command, "i_name", DbType.String);
            db.AddInParameter(command, "i_type", DbType.String);
            db.AddInParameter(command, "i_presicion", DbType.Int32);
            db.AddInParameter(command, "i_length", DbType.Int32);
            db.AddInParameter(command, "i_source_field", DbType.String);
            // Error code and message come back as outputs; the write methods compare the error
            // code's text with "1".
            db.AddOutParameter(command, "o_err_cod", DbType.Int32, 32);
            db.AddOutParameter(command, "o_err_msg", DbType.String, 255);
            db.SetParameterValue(command, "o_err_cod", null);
            db.SetParameterValue(command, "o_err_msg", null);
            // CommandTimeout is in seconds, so 2000 allows about 33 minutes per call.
            command.CommandTimeout = 2000;

            executorCommand = db.GetStoredProcCommand("PRC_AFW_ADSYNC_QUERY_EXECUTOR");
            // p0 to p4 take the user id and up to four caller arguments, while the sentence,
            // params text, destination table and count come from the Query object.
            db.AddInParameter(executorCommand, "i_query_id", DbType.Int32);
            db.AddInParameter(executorCommand, "p0", DbType.String);
            db.AddInParameter(executorCommand, "p1", DbType.String);
            db.AddInParameter(executorCommand, "p2", DbType.String);
            db.AddInParameter(executorCommand, "p3", DbType.String);
            db.AddInParameter(executorCommand, "p4", DbType.String);
            db.AddInParameter(executorCommand, "i_sentence", DbType.AnsiString);
            db.AddInParameter(executorCommand, "i_params", DbType.String);
            db.AddInParameter(executorCommand, "i_dest_table", DbType.String);
            db.AddInParameter(executorCommand, "i_param_count", DbType.Int32);

            executorCommand.CommandTimeout = 2000;

        }

        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="query">The query.</param>
        /// <param name="param1">The param1.</param>
        /// <param name="param2">The param2.</param>
        /// <param name="param3">The param3.</param>
        /// <param name="param4">The param4.</param>
        public void ExecuteQuery(int userId, Query query, string param1, string param2, string param3, string param4)
        {
            // All ten values are set before each run, so nothing from an earlier ExecuteQuery call
            // is left on this command.
            db.SetParameterValue(executorCommand, "i_query_id", query.Id);
            // p0 receives the user id, which shifts the caller's param1 to param4 into p1 to p4.
            db.SetParameterValue(executorCommand, "p0", userId);
            db.SetParameterValue(executorCommand, "p1", param1);
            db.SetParameterValue(executorCommand, "p2", param2);
            db.SetParameterValue(executorCommand, "p3", param3);
            db.SetParameterValue(executorCommand, "p4", param4);
            db.SetParameterValue(executorCommand, "i_sentence", query.Sentence);
            db.SetParameterValue(executorCommand, "i_params", query.Params);
            db.SetParameterValue(executorCommand, "i_dest_table", query.Destination_Table);
            db.SetParameterValue(executorCommand, "i_param_count", query.ParamsCount);
            // An error from the executor reaches the caller; the reader is closed, which releases
            // its connection.
            IDataReader reader = null;
            try
            {
                // The rows are never read; opening and closing the reader is what runs the
                // procedure.
                reader = db.ExecuteReader(executorCommand);
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Gets all Querys.
        /// </summary>
        /// <returns>an querys object</returns>
        public Query GetConfigQuery(int project_Id)
        {
            IDataReader reader = null;
            // Starting from a new Query means a project with no rows yields a Query with default
            // fields, not null.
            Query query = new Query(); 
            // Only operation, option and project id are set, so io_query_id and the other
            // parameters carry whatever earlier calls left.
            db.SetParameterValue(command, "i_operation", 'S');
            db.SetParameterValue(command, "i_option", 'A');
            db.SetParameterValue(command, "i_project_id", project_Id);
            try
            {
                reader = db.ExecuteReader(command);
                // Each row replaces the previous result, so with three rows only the third is
                // returned.
                while (reader.Read())
                {
                    query = ContructQuery(reader);
                }
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
            return query;
        }

        /// <summary>
        /// Gets the query parametrized.
        /// </summary>
        /// <returns>an querys object</returns>
        public Query GetQueryParametrized(int project_Id)
        {
            IDataReader reader = null;
            Query query = new Query();
            db.SetParameterValue(command, "i_operation", 'S');
            // Same flow as GetConfigQuery with option C, so the empty-result and last-row rules
            // hold here too.
            db.SetParameterValue(command, "i_option", 'C');
            db.SetParameterValue(command, "i_project_id", project_Id);
            try
            {
                reader = db.ExecuteReader(command);
                while (reader.Read())
                {
                    query = ContructQuery(reader);
                }
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
            return query;
        }

        /// <summary>
        /// Gets all Querys params.
        /// </summary>
        /// <returns>an querys object</returns>
        public List<QueryParams> GetConfigQueryParams(int queryId)
        {
            IDataReader reader = null;
            // Returns an empty list when no row comes back, otherwise one QueryParams per row in
            // reader order.
            List<QueryParams> querysParams = new List<QueryParams>();
            db.SetParameterValue(command, "i_operation", 'S');
            db.SetParameterValue(command, "i_option", 'B');
            // The query id travels in io_query_id; i_project_id is not set here and keeps the
            // value of an earlier call.
            db.SetParameterValue(command, "io_query_id", queryId);
            try
            {
                reader = db.ExecuteReader(command);
                while (reader.Read())
                {
                    querysParams.Add( ContructQueryParams(reader));
                }
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
            return querysParams;
        }


        /// <summary>
        /// Gets all Querys params parameters.
        /// </summary>
        /// <returns>an querys object</returns>
        public List<QueryParams> GetQueryParamsParametrized(int queryId)
        {
            IDataReader reader = null;
            List<QueryParams> querysParams = new List<QueryParams>();
            db.SetParameterValue(command, "i_operation", 'S');
            // Same as GetConfigQueryParams except option D.
            db.SetParameterValue(command, "i_option", 'D');
            db.SetParameterValue(command, "io_query_id", queryId);
            try
            {
                reader = db.ExecuteReader(command);
                while (reader.Read())
                {
                    querysParams.Add(ContructQueryParams(reader));
                }
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
            return querysParams;
        }

        /// <summary>
        /// Adds the query.
        /// </summary>
        /// <param name="query">The query.</param>
        public int AddQuery(Query query)
        {
            IDataReader reader = null;
            // 0 is what the caller gets when the error code is "1".
            int newQuery = 0;
            string err = null;
            db.SetParameterValue(command, "i_operation", 'I');
            db.SetParameterValue(command, "i_option", 'A');
            // io_query_id is not set, and being InputOutput it is still sent with whatever value
            // it holds from before.
            db.SetParameterValue(command, "i_sentence", query.Sentence);
            db.SetParameterValue(command, "i_destination_table", query.Destination_Table);
            db.SetParameterValue(command, "i_project_id", query.Project_id);
            try
            {
                reader = db.ExecuteReader(command);
                // The output parameters are read while the reader is still open; for any code
                // other than "1" the method returns the id in io_query_id, so a code of 0 with an
                // id of 57 returns 57.
                err = db.GetParameterValue(command, "o_err_cod").ToString();
                if(err != "1") {
                    newQuery = Convert.ToInt32(db.GetParameterValue(command, "io_query_id"));
                }

            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
            return newQuery;
        }

        /// <summary>
        /// Updates the query.
        /// </summary>
        /// <param name="query">The query.</param>
        public bool UpdateQuery(Query query)
        {
            IDataReader reader = null;
            bool successed = false;
            string err = null;
            db.SetParameterValue(command, "i_operation", 'U');
            db.SetParameterValue(command, "i_option", 'A');
            db.SetParameterValue(command, "i_sentence", query.Sentence);
            // Selects the row by query id; only the sentence is set as new data, and the
            // destination table and project id keep earlier values.
            db.SetParameterValue(command, "io_query_id", query.Id);
            try
            {
                reader = db.ExecuteReader(command);
                // Returns true for any error code except "1".
                err = db.GetParameterValue(command, "o_err_cod").ToString();
                if(err != "1") {
                    successed = true;
                }

            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
            return successed;
        }


        /// <summary>
        /// Adds the query params.
        /// </summary>
        /// <param name="query">The query.</param>
        public int AddQueryParams(QueryParams query, int idQuery)
        {
            IDataReader reader = null;
            int newQueryParams = 0;
            string err = null;
            db.SetParameterValue(command, "i_operation", 'I');
            db.SetParameterValue(command, "i_option", 'B');
            // The parameter is tied to its query through io_query_id, and the new parameter id is
            // read back from io_param_id.
            db.SetParameterValue(command, "io_query_id", idQuery);
            db.SetParameterValue(command, "i_name", query.Name);
            db.SetParameterValue(command, "i_type", query.Type);
            db.SetParameterValue(command, "i_presicion", query.Presicion);
            db.SetParameterValue(command, "i_length", query.Length);
            db.SetParameterValue(command, "i_source_field", query.Source_Field);
            try
            {
                reader = db.ExecuteReader(command);
                err = db.GetParameterValue(command, "o_err_cod").ToString();
                // A code of "1" leaves the result at 0; any other code returns io_param_id's
                // value.
                if (err != "1")
                {
                    newQueryParams = Convert.ToInt32(db.GetParameterValue(command, "io_param_id"));
                }

            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
            return newQueryParams;
        }

        /// <summary>
        /// Updates the query params.
        /// </summary>
        /// <param name="query">The query.</param>
        public bool UpdateQueryParams(QueryParams query)
        {
            IDataReader reader = null;
            bool successed = false;
            string err = null;
            db.SetParameterValue(command, "i_operation", 'U');
            db.SetParameterValue(command, "i_option", 'B');
            db.SetParameterValue(command, "i_name", query.Name);
            db.SetParameterValue(command, "i_type", query.Type);
            db.SetParameterValue(command, "i_presicion", query.Presicion);
            db.SetParameterValue(command, "i_length", query.Length);
            db.SetParameterValue(command, "i_source_field", query.Source_Field);
            db.SetParameterValue(command, "@io_param_id", query.Id);
            try
            {
                reader = db.ExecuteReader(command);
                err = db.GetParameterValue(command, "o_err_cod").ToString();
                // Returns true for any error code except "1".
                if (err != "1")
                {
                    successed = true;
                }

            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
            return successed;
        }

        /// <summary>
        /// Updates the query params type.
        /// </summary>
        /// <param name="queryId">The query id.</param>
        public void ExecuteParams(int queryId)
        {
            // Option C with an update operation runs against the given query; an error reaches
            // the caller.
            IDataReader reader = null;
            db.SetParameterValue(command, "i_operation", 'U');
            db.SetParameterValue(command, "i_option", 'C');
            // io_query_id is the only value set besides operation and option.
            db.SetParameterValue(command, "io_query_id", queryId);
            try
            {
                reader = db.ExecuteReader(command);

            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Deletes the query.
        /// </summary>
        public void DeleteQuery(int projectId)
        {
            // Deletes by project id; a failure reaches the caller.
            IDataReader reader = null;
            db.SetParameterValue(command, "i_operation", 'D');
            db.SetParameterValue(command, "i_option", 'A');
            // The project id is the only value set besides operation and option.
            db.SetParameterValue(command, "i_project_id", projectId);
            try
            {
                reader = db.ExecuteReader(command);
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }
        }

        /// <summary>
        /// Conts the constructing query params.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        public QueryParams ContructQueryParams(IDataReader reader)
        {
            // Null columns are skipped so their properties keep defaults, and columns with other
            // names are ignored.
            QueryParams queryParams = new QueryParams();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!reader.IsDBNull(i))
                {
                    // Names are upper-cased before matching, so a column called Name, name or NAME
                    // fills the same property.
                    string nomeCampo = reader.GetName(i).ToUpper();
                    switch (nomeCampo)
                    {
                        case "ID":
                            // GetInt32 throws when the column is not an int; the exception leaves
                            // the calling Get method, whose finally block still closes the reader.
                            queryParams.Id = reader.GetInt32(i);
                            break;
                        case "NAME":
                            queryParams.Name = reader.GetString(i);
                            break;
                        case "TYPE":
                            queryParams.Type = reader.GetString(i);
                            break;
                        case "PRESICION":
                            // PRESICION is read as text here, while AddQueryParams and
                            // UpdateQueryParams send Presicion in i_presicion, declared Int32.
                            queryParams.Presicion = reader.GetString(i);
                            break;
                        case "LENGTH":
                            queryParams.Length = reader.GetInt32(i);
                            break;
                        case "SOURCE_FIELD":
                            queryParams.Source_Field = reader.GetString(i);
                            break;
                        case "PARAMID":
                            queryParams.ParamId = reader.GetInt32(i);
                            break;
                        default:
                            break;
                    }
                }
            }
            return queryParams;
        }


        /// <summary>
        /// Conts the constructing query.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        public Query ContructQuery(IDataReader reader)
        {
            // Same mapping rules as ContructQueryParams: defaults for null columns, unknown
            // columns ignored, names matched case-insensitively.
            Query query = new Query();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!reader.IsDBNull(i))
                {
                    string nomeCampo = reader.GetName(i).ToUpper();
                    switch (nomeCampo)
                    {
                        case "ID":
                            query.Id = reader.GetInt32(i);
                            break;
                        case "SENTENCE":
                            query.Sentence = reader.GetString(i);
                            break;
                        case "DESTINATION_TABLE":
                            query.Destination_Table = reader.GetString(i);
                            break;
                        // PARAMS and PARAM_COUNT are what ExecuteQuery later sends as i_params and
                        // i_param_count.
                        case "PARAMS":
                            query.Params = reader.GetString(i);
                            break;
                        case "PARAM_COUNT":
                            query.ParamsCount = reader.GetInt32(i);
                            break;
                        default:
                            break;
                    }
                }
            }
            return query;
        }
        #endregion

    }
}
