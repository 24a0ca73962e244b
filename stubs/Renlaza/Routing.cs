// Stand-in for the routing rules of the help-desk product (Renlaza.Common), which can't be had
// here. Answers from the tenant's own user table (USERS), with parameterised SQL.
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Renlaza.Common.Business.Rules
{
    public class Routing
    {
        private readonly string tenant;

        public Routing(string tenant)
        {
            this.tenant = tenant;
        }

        /// <summary>True when the tenant's user exists and is not active.</summary>
        public bool IsUserInactive(int userId)
        {
            using (DbConnection connection = DatabaseFactory.CreateDatabase(tenant).CreateConnection())
            {
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = "SELECT USER_ACTIVE FROM USERS WHERE CODUSUARIO = @id";
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@id";
                parameter.DbType = DbType.Int32;
                parameter.Value = userId;
                command.Parameters.Add(parameter);
                object active = command.ExecuteScalar();
                return active != null && active != DBNull.Value && Convert.ToInt32(active) == 0;
            }
        }
    }
}
