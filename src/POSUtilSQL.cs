/*
 * Takes the current time from the database server's clock with SELECT NOW().
 */
using System;
using MySql.Data.MySqlClient;
using POSMySQL.POSControl;

namespace POSDBSQLFront {
    public class POSUtilSQL {
        public static DateTime GetServerCurrentDateTime(CDBUtil dbUtil, MySqlConnection objCnn) {
            return Convert.ToDateTime(dbUtil.GetDataTable("SELECT NOW()", objCnn).Rows[0][0]);
        }
    }
}
