/*
 * Reads and writes the memberfrontfeature settings. The update first inserts a row when the table
 * is empty, so the UPDATE that follows always has a row to change. That UPDATE has no WHERE, so it
 * writes the same seven values to every row, which keeps the table at one row only when it starts
 * with at most one.
 */
using System.Data;
using MySql.Data.MySqlClient;
using POSMySQL.POSControl;

namespace BackOfficeSettingSQL {
    // The member features that the front allows: one row of table memberfrontfeature (schema.sql).
    public class BackOfficeSettingSQL {
        public static DataTable GetMemberFrontFeature(CDBUtil dbUtil, MySqlConnection objCnn) {
            return dbUtil.GetDataTable("SELECT * FROM memberfrontfeature", objCnn);
        }
        public static void UpdateMemberFrontFeature(CDBUtil dbUtil, MySqlConnection objCnn, int addNewOrActivate, int cancelActivated,
                int reNewMember, int editMemberInfo, int editExpireDate, int retrieveHQ_UDD, int retrieveHQ_HistoryChange) {
            if (GetMemberFrontFeature(dbUtil, objCnn).Rows.Count == 0) {
                // The placeholder sets only AddNewOrActivatedMember; the UPDATE right after
                // overwrites it and fills the other columns.
                dbUtil.ExecuteStatement("INSERT INTO memberfrontfeature (AddNewOrActivatedMember) VALUES (0)", objCnn);
            }
            dbUtil.ExecuteStatement("UPDATE memberfrontfeature SET AddNewOrActivatedMember = " + addNewOrActivate +
                ", CancelActivateMember = " + cancelActivated + ", ReNewMember = " + reNewMember +
                ", CanEditMember = " + editMemberInfo + ", AllowEditExpireDate = " + editExpireDate +
                ", RetrieveFromHQ_UDD = " + retrieveHQ_UDD + ", RetrieveFromHQ_HistoryChangeMember = " + retrieveHQ_HistoryChange, objCnn);
        }
    }
}
