using System.Data;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    /// <summary>
    /// The point-of-sale program's database helper: runs the caller's SQL on the connection that
    /// the caller opened and keeps.
    /// </summary>
    public class CDBUtil
    {
        public DataTable List(string szSQL, MySqlConnection conn)
        {
            DataTable dt = new DataTable();
            new MySqlDataAdapter(szSQL, conn).Fill(dt);
            return dt;
        }

        public int sqlExecute(string szSQL, MySqlConnection conn)
        {
            return new MySqlCommand(szSQL, conn).ExecuteNonQuery();
        }
    }
}
