/*
 * Builds and opens a MySQL connection from the POSConnection connection string. The query and
 * statement methods use whatever connection the caller passes, and the caller keeps ownership and
 * must close it.
 */
using System.Configuration;
using System.Data;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl {
    // Opens the connection to the POS database named in Web.config and runs statements on it.
    public class CDBUtil {
        public MySqlConnection EstablishConnection() {
            MySqlConnection objCnn = new MySqlConnection(ConfigurationManager.ConnectionStrings["POSConnection"].ConnectionString);
            // Returned already open; the caller closes it, as the tests' Dispose does.
            objCnn.Open();
            return objCnn;
        }
        public DataTable GetDataTable(string sqlStatement, MySqlConnection objCnn) {
            DataTable dtResult = new DataTable();
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(sqlStatement, objCnn)) {
                // Fill leaves a connection open when it was open before the call, so the
                // connection stays usable afterwards.
                adapter.Fill(dtResult);
            }
            return dtResult;
        }
        public int ExecuteStatement(string sqlStatement, MySqlConnection objCnn) {
            using (MySqlCommand command = new MySqlCommand(sqlStatement, objCnn)) {
                // Returns the affected-row count that MySQL reports.
                return command.ExecuteNonQuery();
            }
        }
    }

    public class FormatClass {
    }
}
