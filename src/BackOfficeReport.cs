/*
 * Loads the language XML, keeps only the rows whose PageID matches, and looks up one text by
 * TextID in a named language column. If the column, the row or the value is missing, the lookup
 * returns the caller's default text.
 */
using System.Data;
using System.IO;

namespace POSBackOfficeReport {
    public class BackOfficeReport {
        // The language file holds rows of PageID, TextID and one column a language (Lang1, Lang2, ...).
        // langID is not used here: GetLanguageText picks the language column.
        public static DataTable GetLanguageDataTable(string appPath, string fileName, string pageID, int langID) {
            DataSet dsLang = new DataSet();
            dsLang.ReadXml(Path.Combine(appPath, fileName));
            // Clone copies the columns but no rows, so the result has the file's schema and holds
            // only the rows imported below.
            DataTable dtLang = dsLang.Tables[0].Clone();
            foreach (DataRow langRow in dsLang.Tables[0].Select("PageID = '" + pageID + "'")) {
                dtLang.ImportRow(langRow);
            }
            return dtLang;
        }
        public static string GetLanguageText(DataTable dtLang, int textID, string columnName, string defaultText) {
            if (!dtLang.Columns.Contains(columnName)) {
                return defaultText;
            }
            DataRow[] textRows = dtLang.Select("TextID = '" + textID + "'");
            // Only the first matching row is used. For example, page 9013 has 16 texts, so TextID
            // 17 finds no row and returns defaultText.
            if ((textRows.Length == 0) || (textRows[0][columnName] == System.DBNull.Value)) {
                return defaultText;
            }
            return textRows[0][columnName].ToString();
        }
    }
}
