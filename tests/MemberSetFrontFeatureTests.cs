/*
 * Integration tests that sign in through a login stub, load the member front feature page over
 * HTTP and post its forms. They seed or read the memberfrontfeature row directly through the same
 * SQL helpers, so every test writes the row it expects before loading the page. Each test instance
 * owns its own client, cookie jar and open connection, and Dispose closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using POSBackOfficeReport;
using POSMySQL.POSControl;
using Xunit;

// Drives the page as a browser does, against the site that run.sh serves on 127.0.0.1:8080.
public class MemberSetFrontFeatureTests : IDisposable {
    const string SiteUrl = "http://127.0.0.1:8080/";
    const string PageUrl = SiteUrl + "Preferences/MemberSetFrontFeature.aspx";
    static readonly string SiteRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..");
    readonly CookieContainer cookies = new CookieContainer();
    readonly HttpClient client;
    readonly CDBUtil dbUtil = new CDBUtil();
    readonly MySqlConnection objCnn;

    public MemberSetFrontFeatureTests() {
        // Redirects are not followed, so tests can read the Location header. The cookie jar
        // carries the sign-in from the stub to later requests.
        client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = cookies });
        objCnn = dbUtil.EstablishConnection();
    }
    public void Dispose() {
        objCnn.Close();
    }

    // Saves the settings row, in the order the page passes the values.
    void SaveRow(int addNewOrActivate, int cancelActivated, int reNewMember, int editMemberInfo, int editExpireDate, int retrieveHQ_UDD, int retrieveHQ_HistoryChange) {
        BackOfficeSettingSQL.BackOfficeSettingSQL.UpdateMemberFrontFeature(dbUtil, objCnn, addNewOrActivate, cancelActivated, reNewMember, editMemberInfo, editExpireDate, retrieveHQ_UDD, retrieveHQ_HistoryChange);
    }
    string SignIn(int staffID) {
        // The login response body is ignored; only the cookies it leaves in the jar matter.
        client.GetAsync(SiteUrl + "stubs/Login.aspx?StaffID=" + staffID).Result.Dispose();
        return client.GetStringAsync(PageUrl).Result;
    }
    // Posts the form back with its hidden fields and checked radio buttons, changed by "name=value" fields.
    HttpResponseMessage PostBack(string html, params string[] fields) {
        Dictionary<string, string> form = new Dictionary<string, string>();
        // The first alternative captures hidden fields named with two underscores, such as view
        // state, into groups 1 and 2. The second captures each checked radio button's group name
        // and value into groups 3 and 4.
        foreach (Match field in Regex.Matches(html, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"|type=\"radio\" name=\"(\\w+)\" value=\"(\\w+)\" checked")) {
            // In each match only one pair of groups is filled and the other is empty, so
            // concatenating gives key and value. For example, a checked ReNew radio with value
            // optReNewNo becomes ReNew=optReNewNo.
            form[field.Groups[1].Value + field.Groups[3].Value] = field.Groups[2].Value + field.Groups[4].Value;
        }
        foreach (string field in fields) {
            // Given fields overwrite the captured ones. Splitting on '=' keeps only the text
            // before a second '=', so values must not contain one.
            form[field.Split('=')[0]] = field.Split('=')[1];
        }
        return client.PostAsync(PageUrl, new FormUrlEncodedContent(form)).Result;
    }
    static string Body(HttpResponseMessage response) {
        return response.Content.ReadAsStringAsync().Result;
    }
    static string[] Checked(string html) {
        return Regex.Matches(html, "value=\"(opt\\w+)\" checked").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
    }
    static bool Enabled(string html, string button) {
        // A button counts as enabled unless "disabled" appears after its name inside the same tag,
        // because [^>]* stops at the tag's end.
        return !Regex.IsMatch(html, "name=\"" + button + "\"[^>]*disabled");
    }

    [Fact]
    public void SignedInPageShowsLanguageTextsAndSavedSettings() {
        SaveRow(1, 1, 1, 0, 0, 1, 1);
        string html = SignIn(1);
        DataTable texts = BackOfficeReport.GetLanguageDataTable(SiteRoot, "Language09.xml", "9013", 1);
        Assert.Equal(16, texts.Rows.Count);
        foreach (DataRow text in texts.Rows) {
            // The two button captions appear as value attributes, so they are rewritten into the
            // >text< form before the check.
            Assert.Contains(">" + text["Lang2"] + "<", html.Replace("value=\"Expiration Setting\"", ">Expiration Setting<").Replace("value=\"Submit Changes\"", ">Submit Changes<"));
        }
        // The page lists ReNew before CancelActivate, so this order differs from SaveRow's
        // parameter order.
        Assert.Equal(new[] { "optActivateMember", "optReNewYes", "optCancelActivateMemberYes", "optEditMemberInfoNo", "optEditExpireNo", "optRetrieveUDDYes", "optRetrieveHistoryChangeYes" }, Checked(html));
        Assert.Contains("id=\"trRetrieveFromHQ_UDD\"", html);
        Assert.Contains("id=\"trRetrieveFromHQ_HistoryChange\"", html);
        // Renaming the table makes the page's read fail. The finally block restores the table even
        // if the request throws, which later tests need.
        dbUtil.ExecuteStatement("RENAME TABLE memberfrontfeature TO memberfrontfeature_off", objCnn);
        try {
            html = SignIn(1);
        }
        finally {
            dbUtil.ExecuteStatement("RENAME TABLE memberfrontfeature_off TO memberfrontfeature", objCnn);
        }
        Assert.Matches("<div id=\"dvErrorMsg\">[^<]*memberfrontfeature", html);
        Assert.False(Enabled(html, "cmdSubmit"));
    }

    [Fact]
    public void NotSignedInShowsAccessDeniedAndNoContent() {
        string html = client.GetStringAsync(PageUrl).Result;
        Assert.Contains("<div id=\"dvAccessDenied\">Access Denied</div>", html);
        Assert.DoesNotContain("showContent", html);
    }

    [Fact]
    public void RadioButtonPostBacksSwitchExpirationButtonsAndEditExpireRow() {
        SaveRow(0, 0, 0, 1, 1, 0, 0);
        // Each step posts the HTML from the previous response, so the view state carries over.
        // __EVENTTARGET names the radio button that raised the postback.
        string html = Body(PostBack(SignIn(1), "AddNewOrActivate=optActivateMember", "__EVENTTARGET=optActivateMember"));
        Assert.True(Enabled(html, "cmdActivateMemberExpireSetting") && !Enabled(html, "cmdNewMemberExpireSetting"));
        html = Body(PostBack(html, "AddNewOrActivate=optAddNewMember", "__EVENTTARGET=optAddNewMember"));
        Assert.True(Enabled(html, "cmdNewMemberExpireSetting") && !Enabled(html, "cmdActivateMemberExpireSetting"));
        html = Body(PostBack(html, "ReNew=optReNewYes", "__EVENTTARGET=optReNewYes"));
        Assert.True(Enabled(html, "cmdReNewMemberExpireSetting"));
        html = Body(PostBack(html, "ReNew=optReNewNo", "__EVENTTARGET=optReNewNo"));
        Assert.False(Enabled(html, "cmdReNewMemberExpireSetting"));
        html = Body(PostBack(html, "EditMemberInfo=optEditMemberInfoNo", "__EVENTTARGET=optEditMemberInfoNo"));
        Assert.DoesNotContain("trEditExpire", html);
        html = Body(PostBack(html, "EditMemberInfo=optEditMemberInfoYes", "__EVENTTARGET=optEditMemberInfoYes"));
        Assert.Contains("id=\"trEditExpire\"", html);
    }

    [Fact]
    public void ExpirationSettingButtonsRedirectToTheExpirationPage() {
        SaveRow(0, 0, 1, 1, 1, 0, 0);
        string html = SignIn(1);
        // Both posts reuse the same HTML as independent requests. The activate button counts as
        // disabled until optActivateMember is chosen, so that postback comes first.
        Assert.Equal("/Preferences/MemberSetFrontExpiration_Edit.aspx?SettingFor=1", PostBack(html, "cmdNewMemberExpireSetting=x").Headers.Location.OriginalString);
        Assert.Equal("/Preferences/MemberSetFrontExpiration_Edit.aspx?SettingFor=3", PostBack(html, "cmdReNewMemberExpireSetting=x").Headers.Location.OriginalString);
        html = Body(PostBack(html, "AddNewOrActivate=optActivateMember", "__EVENTTARGET=optActivateMember"));
        Assert.Equal("/Preferences/MemberSetFrontExpiration_Edit.aspx?SettingFor=2", PostBack(html, "cmdActivateMemberExpireSetting=x").Headers.Location.OriginalString);
    }

    [Fact]
    public void SubmitSavesAllSevenChoices() {
        SaveRow(0, 1, 0, 1, 0, 1, 0);
        // Every choice here is the opposite of the seeded row, so each of the seven columns must
        // be saved for the re-read to match.
        string[] changed = { "optActivateMember", "optReNewYes", "optCancelActivateMemberNo", "optEditMemberInfoNo", "optEditExpireYes", "optRetrieveUDDNo", "optRetrieveHistoryChangeYes" };
        string html = Body(PostBack(SignIn(1), "cmdSubmit=Submit Changes", "AddNewOrActivate=optActivateMember", "ReNew=optReNewYes", "CancelActivate=optCancelActivateMemberNo",
            "EditMemberInfo=optEditMemberInfoNo", "EditExpire=optEditExpireYes", "RetrieveUDD=optRetrieveUDDNo", "RetrieveHistoryChange=optRetrieveHistoryChangeYes"));
        Assert.Matches("<div id=\"dvUpdateText\">Updated [^<]*\\d\\d:\\d\\d:\\d\\d<hr", html);
        Assert.Equal(changed, Checked(SignIn(1)));
    }

    [Fact]
    public void OtherStaffDoNotSeeTheRetrieveFromHQRows() {
        Assert.DoesNotContain("trRetrieveFromHQ", SignIn(2));
    }

    [Fact]
    public void SubmitWithoutSignInChangesNothing() {
        SaveRow(0, 0, 0, 1, 1, 0, 0);
        string html = SignIn(1);
        // Expiring the cookies removes the sign-in while the held HTML still carries valid form
        // state.
        foreach (Cookie cookie in cookies.GetCookies(new Uri(SiteUrl))) {
            cookie.Expired = true;
        }
        Assert.Contains("Access Denied", Body(PostBack(html, "cmdSubmit=Submit Changes", "AddNewOrActivate=optActivateMember", "ReNew=optReNewYes")));
        DataRow saved = BackOfficeSettingSQL.BackOfficeSettingSQL.GetMemberFrontFeature(dbUtil, objCnn).Rows[0];
        Assert.Equal(new object[] { 0, 0, 0, 1, 1, 0, 0 }, saved.ItemArray);
    }

    [Fact]
    public void WithoutSettingsRowPageShowsDefaultsThenFirstSubmitInsertsAndNextUpdatesOneRow() {
        // With no row, the first submit goes through the insert branch and the second through the
        // update. A count of 1 shows that only one row was inserted.
        dbUtil.ExecuteStatement("DELETE FROM memberfrontfeature", objCnn);
        string html = SignIn(1);
        Assert.Equal(new[] { "optAddNewMember", "optReNewNo", "optCancelActivateMemberNo", "optEditMemberInfoYes", "optEditExpireYes", "optRetrieveUDDNo", "optRetrieveHistoryChangeNo" }, Checked(html));
        html = Body(PostBack(html, "cmdSubmit=Submit Changes", "ReNew=optReNewYes"));
        Body(PostBack(html, "cmdSubmit=Submit Changes", "ReNew=optReNewNo", "CancelActivate=optCancelActivateMemberYes"));
        DataTable saved = BackOfficeSettingSQL.BackOfficeSettingSQL.GetMemberFrontFeature(dbUtil, objCnn);
        Assert.Equal(1, saved.Rows.Count);
        // ItemArray follows the table's column order, which this expectation places as AddNew,
        // ReNew, Cancel. Renew no and cancel yes therefore read 0, 0, 1.
        Assert.Equal(new object[] { 0, 0, 1, 1, 1, 0, 0 }, saved.Rows[0].ItemArray);
    }

    [Fact]
    public void GetLanguageTextFallsBackToTheDefaultForAMissingTextOrColumn() {
        DataTable texts = BackOfficeReport.GetLanguageDataTable(SiteRoot, "Language09.xml", "9013", 1);
        Assert.Equal("Feature", BackOfficeReport.GetLanguageText(texts, 2, "Lang2", "default"));
        Assert.Equal("default", BackOfficeReport.GetLanguageText(texts, 17, "Lang2", "default"));
        // Lang1 yields no text here, so the default is returned.
        Assert.Equal("default", BackOfficeReport.GetLanguageText(texts, 2, "Lang1", "default"));
    }
}
