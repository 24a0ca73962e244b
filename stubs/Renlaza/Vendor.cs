// Stand-in for the vendor rules of the help-desk product (Renlaza.ASDK), which can't be had here.
// Reads the vendors from the ASDK_VENDOR table of the sync database, with parameterised SQL.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Renlaza.ASDK.Common.Entities
{
    public class Vendor
    {
        public int VendorId { get; set; }
        public string Company { get; set; }
    }
}

namespace Renlaza.ASDK.Business.Rules
{
    public class Vendor
    {
        /// <summary>The vendors whose state is the one given.</summary>
        public List<Common.Entities.Vendor> ListVendor(int state)
        {
            List<Common.Entities.Vendor> vendors = new List<Common.Entities.Vendor>();
            using (DbConnection connection = DatabaseFactory.CreateDatabase().CreateConnection())
            {
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = "SELECT VENDOR_ID, COMPANY FROM ASDK_VENDOR WHERE STATE = @state ORDER BY COMPANY";
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@state";
                parameter.DbType = DbType.Int32;
                parameter.Value = state;
                command.Parameters.Add(parameter);
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        vendors.Add(new Common.Entities.Vendor { VendorId = reader.GetInt32(0), Company = reader.GetString(1) });
                }
            }
            return vendors;
        }
    }
}
