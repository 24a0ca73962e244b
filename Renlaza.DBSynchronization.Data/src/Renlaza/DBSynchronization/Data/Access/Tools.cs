using System;
using System.Data;

namespace Renlaza.DBSynchronization.Data.Access
{
    /// <summary>
    /// Reads one column of the reader's current row by name. A missing column throws; a null
    /// value reads as 0 or "".
    /// </summary>
    public static class Tools
    {
        public static int ToInt32(IDataReader dr, string column)
        {
            object value = dr[column];
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        public static string ToString(IDataReader dr, string column)
        {
            object value = dr[column];
            return value == DBNull.Value ? "" : Convert.ToString(value);
        }
    }
}
