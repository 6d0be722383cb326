/*
 * Shows and saves one set of member feature switches for the front, read and written through
 * BackOfficeSettingSQL. Every request first passes HasPageAccess. Page_Load then opens objCnn,
 * loads the language table and resolves staffID. On the first request it also fills every caption
 * and sets each radio pair from the stored settings. On postback the posted control state is kept:
 * the CheckedChanged handlers only enable expiration buttons or show the expire row, and
 * cmdSubmit_Click turns each pair into 0 or 1 and writes all seven values in one update call. The
 * three expiration buttons redirect to MemberSetFrontExpiration_Edit.aspx with a SettingFor code,
 * and Page_Unload closes objCnn at the end of every request.
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using Microsoft.VisualBasic.CompilerServices;

/// <summary>
/// Implements IRequiresSessionState so Session can be read and written during the request;
/// HasPageAccess, SetLangaugeDataTable and Page_Load all read session values.
/// </summary>
public class Preferences_MemberSetFrontFeature : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// Wires Page_Load and Page_Unload to the page events and creates the helpers before any event
    /// runs. staffID starts at 1 and is replaced in Page_Load. strLangColumnName chooses the
    /// dtLangData column that SetTextInLabel reads its captions from.
    /// </summary>
    public Preferences_MemberSetFrontFeature() {
        this.Unload += new System.EventHandler(Page_Unload);
        this.Load += new System.EventHandler(Page_Load);
        dbUtil = new POSMySQL.POSControl.CDBUtil();
        // Page_Unload closes objCnn on every request. That includes denied requests, where
        // EstablishConnection is never called, so this unopened connection gives that Close call a
        // real object.
        objCnn = new MySql.Data.MySqlClient.MySqlConnection();
        staffID = 1;
        strLangColumnName = "Lang2";
        FormatObject = new POSMySQL.POSControl.FormatClass();
    }
    protected virtual System.Web.UI.HtmlControls.HtmlHead Head1 {
        get {
            return _Head1;
        }
        // MethodImplOptions.Synchronized makes the setter lock the page instance while it runs.
        // Every control property below uses the same pattern, each backed by the underscore field
        // of the same name.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _Head1 = value;
        }
    }
    protected virtual System.Web.UI.HtmlControls.HtmlGenericControl dvAccessDenied {
        get {
            return _dvAccessDenied;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _dvAccessDenied = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label lblHeader {
        get {
            return _lblHeader;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _lblHeader = value;
        }
    }
    protected virtual System.Web.UI.HtmlControls.HtmlGenericControl dvUpdateText {
        get {
            return _dvUpdateText;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _dvUpdateText = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label lblFeautreName {
        get {
            return _lblFeautreName;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _lblFeautreName = value;
        }
    }
    protected virtual System.Web.UI.HtmlControls.HtmlTableCell Th1 {
        get {
            return _Th1;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _Th1 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label lblValue {
        get {
            return _lblValue;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _lblValue = value;
        }
    }
    protected virtual System.Web.UI.HtmlControls.HtmlTableCell Th2 {
        get {
            return _Th2;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _Th2 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label lblAddNewActivateMember {
        get {
            return _lblAddNewActivateMember;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _lblAddNewActivateMember = value;
        }
    }
    protected virtual System.Web.UI.WebControls.RadioButton optAddNewMember {
        get {
            return _optAddNewMember;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            // Unhooks optAddNewMember_CheckedChanged from the previous control and hooks it to the
            // new one, so the handler stays attached to whichever RadioButton is assigned. An
            // EventHandler built from the same method and target compares equal, which is what
            // lets -= remove the earlier instance.
            System.EventHandler handler = new System.EventHandler(optAddNewMember_CheckedChanged);
            if ((_optAddNewMember != null)) {
                _optAddNewMember.CheckedChanged -= handler;
            }
            _optAddNewMember = value;
            if ((_optAddNewMember != null)) {
                _optAddNewMember.CheckedChanged += handler;
            }
        }
    }
    protected virtual System.Web.UI.WebControls.Button cmdNewMemberExpireSetting {
        get {
            return _cmdNewMemberExpireSetting;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            // Same hook swap as the radio properties, but for Click. The other expiration buttons
            // and cmdSubmit follow it with their own handlers.
            System.EventHandler handler = new System.EventHandler(cmdNewMemberExpireSetting_Click);
            if ((_cmdNewMemberExpireSetting != null)) {
                _cmdNewMemberExpireSetting.Click -= handler;
            }
            _cmdNewMemberExpireSetting = value;
            if ((_cmdNewMemberExpireSetting != null)) {
                _cmdNewMemberExpireSetting.Click += handler;
            }
        }
    }
    protected virtual System.Web.UI.WebControls.RadioButton optActivateMember {
        get {
            return _optActivateMember;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            System.EventHandler handler = new System.EventHandler(optActivateMember_CheckedChanged);
            if ((_optActivateMember != null)) {
                _optActivateMember.CheckedChanged -= handler;
            }
            _optActivateMember = value;
            if ((_optActivateMember != null)) {
                _optActivateMember.CheckedChanged += handler;
            }
        }
    }
    protected virtual System.Web.UI.WebControls.Button cmdActivateMemberExpireSetting {
        get {
            return _cmdActivateMemberExpireSetting;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            System.EventHandler handler = new System.EventHandler(cmdActivateMemberExpireSetting_Click);
            if ((_cmdActivateMemberExpireSetting != null)) {
                _cmdActivateMemberExpireSetting.Click -= handler;
            }
            _cmdActivateMemberExpireSetting = value;
            if ((_cmdActivateMemberExpireSetting != null)) {
                _cmdActivateMemberExpireSetting.Click += handler;
            }
        }
    }
    protected virtual System.Web.UI.WebControls.Label lblReNewMember {
        get {
            return _lblReNewMember;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _lblReNewMember = value;
        }
    }
    protected virtual System.Web.UI.WebControls.RadioButton optReNewYes {
        get {
            return _optReNewYes;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            System.EventHandler handler = new System.EventHandler(optReNewYes_CheckedChanged);
            if ((_optReNewYes != null)) {
                _optReNewYes.CheckedChanged -= handler;
            }
            _optReNewYes = value;
            if ((_optReNewYes != null)) {
                _optReNewYes.CheckedChanged += handler;
            }
        }
    }
    protected virtual System.Web.UI.WebControls.Button cmdReNewMemberExpireSetting {
        get {
            return _cmdReNewMemberExpireSetting;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            System.EventHandler handler = new System.EventHandler(cmdReNewMemberExpireSetting_Click);
            if ((_cmdReNewMemberExpireSetting != null)) {
                _cmdReNewMemberExpireSetting.Click -= handler;
            }
            _cmdReNewMemberExpireSetting = value;
            if ((_cmdReNewMemberExpireSetting != null)) {
                _cmdReNewMemberExpireSetting.Click += handler;
            }
        }
    }
    protected virtual System.Web.UI.WebControls.RadioButton optReNewNo {
        get {
            return _optReNewNo;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            System.EventHandler handler = new System.EventHandler(optReNewNo_CheckedChanged);
            if ((_optReNewNo != null)) {
                _optReNewNo.CheckedChanged -= handler;
            }
            _optReNewNo = value;
            if ((_optReNewNo != null)) {
                _optReNewNo.CheckedChanged += handler;
            }
        }
    }
    protected virtual System.Web.UI.WebControls.Label lblCancelActivateMember {
        get {
            return _lblCancelActivateMember;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _lblCancelActivateMember = value;
        }
    }
    /// <summary>
    /// No handler is attached to this pair. It only feeds cancelActivated in cmdSubmit_Click and
    /// changes nothing else on the page.
    /// </summary>
    protected virtual System.Web.UI.WebControls.RadioButton optCancelActivateMemberYes {
        get {
            return _optCancelActivateMemberYes;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _optCancelActivateMemberYes = value;
        }
    }
    protected virtual System.Web.UI.WebControls.RadioButton optCancelActivateMemberNo {
        get {
            return _optCancelActivateMemberNo;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _optCancelActivateMemberNo = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label lblEditInfo {
        get {
            return _lblEditInfo;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _lblEditInfo = value;
        }
    }
    protected virtual System.Web.UI.WebControls.RadioButton optEditMemberInfoYes {
        get {
            return _optEditMemberInfoYes;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            System.EventHandler handler = new System.EventHandler(optEditMemberInfoYes_CheckedChanged);
            if ((_optEditMemberInfoYes != null)) {
                _optEditMemberInfoYes.CheckedChanged -= handler;
            }
            _optEditMemberInfoYes = value;
            if ((_optEditMemberInfoYes != null)) {
                _optEditMemberInfoYes.CheckedChanged += handler;
            }
        }
    }
    protected virtual System.Web.UI.WebControls.RadioButton optEditMemberInfoNo {
        get {
            return _optEditMemberInfoNo;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            System.EventHandler handler = new System.EventHandler(optEditMemberInfoNo_CheckedChanged);
            if ((_optEditMemberInfoNo != null)) {
                _optEditMemberInfoNo.CheckedChanged -= handler;
            }
            _optEditMemberInfoNo = value;
            if ((_optEditMemberInfoNo != null)) {
                _optEditMemberInfoNo.CheckedChanged += handler;
            }
        }
    }
    protected virtual System.Web.UI.WebControls.Label lblEditExpireInfo {
        get {
            return _lblEditExpireInfo;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _lblEditExpireInfo = value;
        }
    }
    /// <summary>
    /// No handler is attached to this pair. It sits inside trEditExpire, which the edit-member-info
    /// handlers show or hide.
    /// </summary>
    protected virtual System.Web.UI.WebControls.RadioButton optEditExpireYes {
        get {
            return _optEditExpireYes;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _optEditExpireYes = value;
        }
    }
    protected virtual System.Web.UI.WebControls.RadioButton optEditExpireNo {
        get {
            return _optEditExpireNo;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _optEditExpireNo = value;
        }
    }
    protected virtual System.Web.UI.HtmlControls.HtmlTableRow trEditExpire {
        get {
            return _trEditExpire;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _trEditExpire = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label lblRetrieveUDD {
        get {
            return _lblRetrieveUDD;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _lblRetrieveUDD = value;
        }
    }
    /// <summary>
    /// This pair sits inside trRetrieveFromHQ_UDD, which RefreshMemberSetFrontFeature shows only
    /// when staffID is 1.
    /// </summary>
    protected virtual System.Web.UI.WebControls.RadioButton optRetrieveUDDYes {
        get {
            return _optRetrieveUDDYes;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _optRetrieveUDDYes = value;
        }
    }
    protected virtual System.Web.UI.WebControls.RadioButton optRetrieveUDDNo {
        get {
            return _optRetrieveUDDNo;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _optRetrieveUDDNo = value;
        }
    }
    protected virtual System.Web.UI.HtmlControls.HtmlTableRow trRetrieveFromHQ_UDD {
        get {
            return _trRetrieveFromHQ_UDD;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _trRetrieveFromHQ_UDD = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label lblRetrieveHistoryChage {
        get {
            return _lblRetrieveHistoryChage;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _lblRetrieveHistoryChage = value;
        }
    }
    /// <summary>
    /// This pair sits inside trRetrieveFromHQ_HistoryChange, which is shown under the same staffID
    /// rule as the UDD row.
    /// </summary>
    protected virtual System.Web.UI.WebControls.RadioButton optRetrieveHistoryChangeYes {
        get {
            return _optRetrieveHistoryChangeYes;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _optRetrieveHistoryChangeYes = value;
        }
    }
    protected virtual System.Web.UI.WebControls.RadioButton optRetrieveHistoryChangeNo {
        get {
            return _optRetrieveHistoryChangeNo;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _optRetrieveHistoryChangeNo = value;
        }
    }
    protected virtual System.Web.UI.HtmlControls.HtmlTableRow trRetrieveFromHQ_HistoryChange {
        get {
            return _trRetrieveFromHQ_HistoryChange;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _trRetrieveFromHQ_HistoryChange = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Button cmdSubmit {
        get {
            return _cmdSubmit;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            System.EventHandler handler = new System.EventHandler(cmdSubmit_Click);
            if ((_cmdSubmit != null)) {
                _cmdSubmit.Click -= handler;
            }
            _cmdSubmit = value;
            if ((_cmdSubmit != null)) {
                _cmdSubmit.Click += handler;
            }
        }
    }
    protected virtual System.Web.UI.HtmlControls.HtmlForm mainForm {
        get {
            return _mainForm;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _mainForm = value;
        }
    }
    protected virtual System.Web.UI.HtmlControls.HtmlGenericControl dvErrorMsg {
        get {
            return _dvErrorMsg;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _dvErrorMsg = value;
        }
    }
    protected virtual System.Web.UI.HtmlControls.HtmlGenericControl showContent {
        get {
            return _showContent;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            _showContent = value;
        }
    }
    /// <summary>
    /// Casts Context.Profile to DefaultProfile on each access; nothing in this page reads it.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    /// <summary>
    /// Casts Context.ApplicationInstance on each access; the cast throws InvalidCastException if
    /// the running application object is of another type.
    /// </summary>
    protected ASP.GlobalParam ApplicationInstance {
        get {
            return ((ASP.GlobalParam)(this.Context.ApplicationInstance));
        }
    }
    protected void Page_Load(object sender, System.EventArgs e) {
        // Cleared on every request, so the denial text appears only when this request fails the
        // access check.
        dvAccessDenied.InnerHtml = "";
        if (HasPageAccess()) {
            try {
                // Replaces the placeholder connection. Everything after this point uses the
                // connection it returns, including cmdSubmit_Click later in the same request.
                objCnn = dbUtil.EstablishConnection();
                // Must run before SetTextInLabel, which reads the dtLangData this call fills.
                SetLangaugeDataTable();
                // When the ForTestData app setting is exactly "1" (a case-sensitive compare),
                // staffID is forced to 1, which also makes the HQ retrieve rows visible. Otherwise
                // staffID comes from the StaffID session value.
                if ((string.Compare(System.Configuration.ConfigurationManager.AppSettings["ForTestData"], "1", false) == 0)) {
                    staffID = 1;
                }
                else {
                    staffID = Conversions.ToInteger(Session["StaffID"]);
                }
                // Runs only on the first request. On a postback the controls already hold the
                // user's posted choices, and refreshing here would overwrite them before
                // cmdSubmit_Click reads them.
                if ((this.Page.IsPostBack == false)) {
                    SetTextInLabel();
                    dvUpdateText.InnerHtml = "";
                    dvErrorMsg.InnerHtml = "";
                    RefreshMemberSetFrontFeature();
                }
            }
            catch ( Exception ex) {
                // Any failure while connecting, loading texts or reading settings shows the full
                // exception text. It also disables cmdSubmit, so no save can be posted from a page
                // whose settings never loaded.
                dvErrorMsg.InnerHtml = ex.ToString();
                cmdSubmit.Enabled = false;
            }
        }
        else {
            // On denial the whole showContent block is hidden and only the denial text remains.
            dvAccessDenied.InnerHtml = "Access Denied";
            showContent.Visible = false;
        }
    }
    protected void Page_Unload(object sender, System.EventArgs e) {
        // Runs at the end of every request, allowed or denied, and releases whichever connection
        // objCnn holds at that point.
        objCnn.Close();
    }
    /// <summary>
    /// Grants access when the user is authenticated and the Member_SetFrontFeature session value is
    /// true, or whenever ForTestData is "1". And and Or are late-bound because the session value is
    /// an object; the combined result is converted to Boolean at the end. Example: an authenticated
    /// user with the flag True and ForTestData "0" gets True, while the same user with the flag
    /// False gets False.
    /// </summary>
    private bool HasPageAccess() {
        return Conversions.ToBoolean(Operators.OrObject(Operators.AndObject((User.Identity.IsAuthenticated == true), Session["Member_SetFrontFeature"]),
                    (string.Compare(System.Configuration.ConfigurationManager.AppSettings["ForTestData"], "1", false) == 0)));
    }
    /// <summary>
    /// Loads this page's texts from Language09.xml under the application's physical path into
    /// dtLangData, selecting page 9013.
    /// </summary>
    private void SetLangaugeDataTable() {
        string langid;
        int PageID;
        string AppPath;
        string FileName;
        AppPath = Request.PhysicalApplicationPath;
        FileName = "Language09.xml";
        PageID = 9013;
        // Stores 1 as the session language when none is set, so the ToString on the next line
        // always has a value to read.
        if ((Session["LangID"] == null)) {
            Session["LangID"] = 1;
        }
        langid = ("lang" + Session["LangID"].ToString());
        dtLangData = POSBackOfficeReport.BackOfficeReport.GetLanguageDataTable(AppPath, FileName, Conversions.ToString(PageID), 1);
    }
    /// <summary>
    /// Fills every label, radio and button caption from dtLangData, reading the column named by
    /// strLangColumnName. The number picks the entry and the last argument is the English wording
    /// for it. Entry 7 is shared by all three expiration buttons, and entries 9 and 10 by every Yes
    /// and No radio, so editing one of those entries changes all of them.
    /// </summary>
    private void SetTextInLabel() {
        lblHeader.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 1, strLangColumnName, "Set Member Feature at Front");
        lblFeautreName.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 2, strLangColumnName, "Feature");
        lblValue.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 3, strLangColumnName, "Value");
        lblAddNewActivateMember.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 4, strLangColumnName, "Create New Member");
        optAddNewMember.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 5, strLangColumnName, "Add new member");
        optActivateMember.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 6, strLangColumnName, "Activate from exist member");
        cmdNewMemberExpireSetting.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 7, strLangColumnName, "Expiration Setting");
        cmdActivateMemberExpireSetting.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 7, strLangColumnName, "Expiration Setting");
        lblReNewMember.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 8, strLangColumnName, "ReNew/ Change Member Code ");
        cmdReNewMemberExpireSetting.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 7, strLangColumnName, "Expiration Setting");
        optReNewYes.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 9, strLangColumnName, "Yes");
        optReNewNo.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 10, strLangColumnName, "No");
        lblCancelActivateMember.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 11, strLangColumnName, "Can Cancel Activated Member");
        optCancelActivateMemberYes.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 9, strLangColumnName, "Yes");
        optCancelActivateMemberNo.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 10, strLangColumnName, "No");
        lblEditInfo.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 12, strLangColumnName, "Edit Member Info");
        optEditMemberInfoYes.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 9, strLangColumnName, "Yes");
        optEditMemberInfoNo.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 10, strLangColumnName, "No");
        lblEditExpireInfo.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 13, strLangColumnName, "Edit Member Expire Date");
        optEditExpireYes.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 9, strLangColumnName, "Yes");
        optEditExpireNo.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 10, strLangColumnName, "No");
        lblRetrieveUDD.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 14, strLangColumnName, "Retrieve From HQ (From Online) - User Define Data");
        optRetrieveUDDYes.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 9, strLangColumnName, "Yes");
        optRetrieveUDDNo.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 10, strLangColumnName, "No");
        lblRetrieveHistoryChage.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 15, strLangColumnName, "Retrieve From HQ (From Online) - History of Change Member Code");
        optRetrieveHistoryChangeYes.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 9, strLangColumnName, "Yes");
        optRetrieveHistoryChangeNo.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 10, strLangColumnName, "No");
        cmdSubmit.Text = POSBackOfficeReport.BackOfficeReport.GetLanguageText(dtLangData, 16, strLangColumnName, "Submit Changes");
    }
    /// <summary>
    /// Reads the stored settings and sets every radio pair and the controls that depend on them.
    /// Defaults are applied first, so an empty table leaves Add new member, ReNew No, Cancel No,
    /// Edit info Yes, Edit expire Yes and both HQ retrieves No selected. When rows exist, only row
    /// 0 is read.
    /// </summary>
    private void RefreshMemberSetFrontFeature() {
        DataTable dtMemberFrontFeature;
        dtMemberFrontFeature = BackOfficeSettingSQL.BackOfficeSettingSQL.GetMemberFrontFeature(dbUtil, objCnn);
        // The two HQ retrieve rows are shown only for staffID 1, which is also the value forced
        // under ForTestData.
        if ((staffID == 1)) {
            trRetrieveFromHQ_UDD.Visible = true;
            trRetrieveFromHQ_HistoryChange.Visible = true;
        }
        else {
            trRetrieveFromHQ_UDD.Visible = false;
            trRetrieveFromHQ_HistoryChange.Visible = false;
        }
        optAddNewMember.Checked = true;
        cmdNewMemberExpireSetting.Enabled = true;
        optActivateMember.Checked = false;
        cmdActivateMemberExpireSetting.Enabled = false;
        optReNewYes.Checked = false;
        cmdReNewMemberExpireSetting.Enabled = false;
        optReNewNo.Checked = true;
        optCancelActivateMemberYes.Checked = false;
        optCancelActivateMemberNo.Checked = true;
        optEditMemberInfoYes.Checked = true;
        optEditMemberInfoNo.Checked = false;
        // trEditExpire is made visible here, and the CanEditMember value read below does not
        // change that. Only the edit-member-info CheckedChanged handlers hide it.
        trEditExpire.Visible = true;
        optEditExpireYes.Checked = true;
        optEditExpireNo.Checked = false;
        optRetrieveUDDYes.Checked = false;
        optRetrieveUDDNo.Checked = true;
        optRetrieveHistoryChangeYes.Checked = false;
        optRetrieveHistoryChangeNo.Checked = true;
        // Each column is compared with 0 loosely. A value of 0 selects the No side, or Add new
        // member for AddNewOrActivatedMember, and any other value selects the Yes side. Example:
        // AddNewOrActivatedMember = 1 and ReNewMember = 0 checks Activate, enables only
        // cmdActivateMemberExpireSetting, and leaves ReNew on No with its button disabled.
        if ((dtMemberFrontFeature.Rows.Count != 0)) {
            // Exactly one of the two expiration buttons is enabled, matching the checked radio.
            // This is the same rule the CheckedChanged handlers apply when the user switches.
            if (Operators.ConditionalCompareObjectEqual(dtMemberFrontFeature.Rows[0]["AddNewOrActivatedMember"], 0, false)) {
                optAddNewMember.Checked = true;
                cmdNewMemberExpireSetting.Enabled = true;
                optActivateMember.Checked = false;
                cmdActivateMemberExpireSetting.Enabled = false;
            }
            else {
                optAddNewMember.Checked = false;
                cmdNewMemberExpireSetting.Enabled = false;
                optActivateMember.Checked = true;
                cmdActivateMemberExpireSetting.Enabled = true;
            }
            // The renew expiration button follows the Yes radio; a value of 2 counts the same as 1
            // here because only 0 is tested.
            if (Operators.ConditionalCompareObjectEqual(dtMemberFrontFeature.Rows[0]["ReNewMember"], 0, false)) {
                optReNewYes.Checked = false;
                cmdReNewMemberExpireSetting.Enabled = false;
                optReNewNo.Checked = true;
            }
            else {
                optReNewYes.Checked = true;
                cmdReNewMemberExpireSetting.Enabled = true;
                optReNewNo.Checked = false;
            }
            if (Operators.ConditionalCompareObjectEqual(dtMemberFrontFeature.Rows[0]["CancelActivateMember"], 0, false)) {
                optCancelActivateMemberYes.Checked = false;
                optCancelActivateMemberNo.Checked = true;
            }
            else {
                optCancelActivateMemberYes.Checked = true;
                optCancelActivateMemberNo.Checked = false;
            }
            if (Operators.ConditionalCompareObjectEqual(dtMemberFrontFeature.Rows[0]["CanEditMember"], 0, false)) {
                optEditMemberInfoYes.Checked = false;
                optEditMemberInfoNo.Checked = true;
            }
            else {
                optEditMemberInfoYes.Checked = true;
                optEditMemberInfoNo.Checked = false;
            }
            if (Operators.ConditionalCompareObjectEqual(dtMemberFrontFeature.Rows[0]["AllowEditExpireDate"], 0, false)) {
                optEditExpireYes.Checked = false;
                optEditExpireNo.Checked = true;
            }
            else {
                optEditExpireYes.Checked = true;
                optEditExpireNo.Checked = false;
            }
            if (Operators.ConditionalCompareObjectEqual(dtMemberFrontFeature.Rows[0]["RetrieveFromHQ_UDD"], 0, false)) {
                optRetrieveUDDYes.Checked = false;
                optRetrieveUDDNo.Checked = true;
            }
            else {
                optRetrieveUDDYes.Checked = true;
                optRetrieveUDDNo.Checked = false;
            }
            if (Operators.ConditionalCompareObjectEqual(dtMemberFrontFeature.Rows[0]["RetrieveFromHQ_HistoryChangeMember"], 0, false)) {
                optRetrieveHistoryChangeYes.Checked = false;
                optRetrieveHistoryChangeNo.Checked = true;
            }
            else {
                optRetrieveHistoryChangeYes.Checked = true;
                optRetrieveHistoryChangeNo.Checked = false;
            }
        }
    }
    /// <summary>
    /// Runs on a postback after Page_Load, so objCnn is already open and staffID is set. It maps
    /// each radio pair to 0 or 1 and writes all seven values in a single update call.
    /// </summary>
    protected void cmdSubmit_Click(object sender, System.EventArgs e) {
        int addNewOrActivate;
        int reNewMember;
        int cancelActivated;
        int editMemberInfo;
        int editExpireDate;
        int retrieveHQ_UDD;
        int retrieveHQ_HistoryChange;

        DateTime updatedDate;
        // Page_Load only hides the content on denial, and postback events still run after it. The
        // check is therefore repeated before anything is written.
        if (!HasPageAccess()) {
            return;
        }
        // Both message areas are cleared first, so only the outcome of this save is shown.
        dvUpdateText.InnerText = "";
        dvErrorMsg.InnerHtml = "";
        // Add new member maps to 0 and Activate to 1, the same encoding
        // RefreshMemberSetFrontFeature reads back. Each of the six Yes/No pairs below maps Yes to
        // 1 and No to 0.
        if (optAddNewMember.Checked) {
            addNewOrActivate = 0;
        }
        else {
            addNewOrActivate = 1;
        }
        if (optReNewYes.Checked) {
            reNewMember = 1;
        }
        else {
            reNewMember = 0;
        }
        if (optCancelActivateMemberYes.Checked) {
            cancelActivated = 1;
        }
        else {
            cancelActivated = 0;
        }
        if (optEditMemberInfoYes.Checked) {
            editMemberInfo = 1;
        }
        else {
            editMemberInfo = 0;
        }
        if (optEditExpireYes.Checked) {
            editExpireDate = 1;
        }
        else {
            editExpireDate = 0;
        }
        if (optRetrieveUDDYes.Checked) {
            retrieveHQ_UDD = 1;
        }
        else {
            retrieveHQ_UDD = 0;
        }
        if (optRetrieveHistoryChangeYes.Checked) {
            retrieveHQ_HistoryChange = 1;
        }
        else {
            retrieveHQ_HistoryChange = 0;
        }

        try {
            // Arguments go in the order addNewOrActivate, cancelActivated, reNewMember,
            // editMemberInfo, editExpireDate, retrieveHQ_UDD, retrieveHQ_HistoryChange. Keep this
            // order matched to UpdateMemberFrontFeature's parameter list when adding a setting.
            BackOfficeSettingSQL.BackOfficeSettingSQL.UpdateMemberFrontFeature(dbUtil, objCnn, addNewOrActivate, cancelActivated, reNewMember, editMemberInfo, editExpireDate, retrieveHQ_UDD, retrieveHQ_HistoryChange);
        }
        catch ( Exception ex) {
            // A failed update shows the exception text and returns before the Updated message, so
            // a failed save never shows a success line.
            dvErrorMsg.InnerHtml = ex.ToString();
            return;
        }
        // The time stamp comes from the database server clock over the same connection. The "F"
        // format gives the full date and long time pattern of the current culture.
        updatedDate = POSDBSQLFront.POSUtilSQL.GetServerCurrentDateTime(dbUtil, objCnn);
        // InnerHtml is used because the message ends with an hr tag that must render as a rule,
        // not as text.
        dvUpdateText.InnerHtml = ("Updated " 
                    + (updatedDate.ToString("F") + "<hr size=\"0\">"));
    }
    /// <summary>
    /// Switching the add/activate choice can raise this handler and
    /// optActivateMember_CheckedChanged in the same postback; both give the same result. Example:
    /// moving from Add to Activate unchecks this radio, which disables the new-member button and
    /// enables the activate button, and the other handler then sets the same pair.
    /// </summary>
    protected void optAddNewMember_CheckedChanged(object sender, System.EventArgs e) {
        if (optAddNewMember.Checked) {
            cmdNewMemberExpireSetting.Enabled = true;
            cmdActivateMemberExpireSetting.Enabled = false;
        }
        else {
            cmdNewMemberExpireSetting.Enabled = false;
            cmdActivateMemberExpireSetting.Enabled = true;
        }
    }
    /// <summary>
    /// Mirror of optAddNewMember_CheckedChanged, keyed on the other radio of the pair, so either
    /// event alone leaves exactly one expiration button enabled.
    /// </summary>
    protected void optActivateMember_CheckedChanged(object sender, System.EventArgs e) {
        if (optActivateMember.Checked) {
            cmdActivateMemberExpireSetting.Enabled = true;
            cmdNewMemberExpireSetting.Enabled = false;
        }
        else {
            cmdActivateMemberExpireSetting.Enabled = false;
            cmdNewMemberExpireSetting.Enabled = true;
        }
    }
    /// <summary>
    /// Each expiration button sends its own SettingFor code to MemberSetFrontExpiration_Edit.aspx:
    /// 1 here, 2 for activate and 3 for renew. Response.Redirect ends this request, and only
    /// cmdSubmit saves, so radio changes not yet submitted are lost.
    /// </summary>
    protected void cmdNewMemberExpireSetting_Click(object sender, System.EventArgs e) {
        Response.Redirect("MemberSetFrontExpiration_Edit.aspx?SettingFor=1");
    }
    protected void cmdActivateMemberExpireSetting_Click(object sender, System.EventArgs e) {
        Response.Redirect("MemberSetFrontExpiration_Edit.aspx?SettingFor=2");
    }
    protected void cmdReNewMemberExpireSetting_Click(object sender, System.EventArgs e) {
        Response.Redirect("MemberSetFrontExpiration_Edit.aspx?SettingFor=3");
    }
    /// <summary>
    /// Enables the renew expiration button only while ReNew Yes is checked.
    /// optReNewNo_CheckedChanged applies the same rule from the other radio.
    /// </summary>
    protected void optReNewYes_CheckedChanged(object sender, System.EventArgs e) {
        if (optReNewYes.Checked) {
            cmdReNewMemberExpireSetting.Enabled = true;
        }
        else {
            cmdReNewMemberExpireSetting.Enabled = false;
        }
    }
    /// <summary>
    /// Inverse of the Yes handler. When both radios change in one postback, both handlers run and
    /// agree on the final state.
    /// </summary>
    protected void optReNewNo_CheckedChanged(object sender, System.EventArgs e) {
        if (optReNewNo.Checked) {
            cmdReNewMemberExpireSetting.Enabled = false;
        }
        else {
            cmdReNewMemberExpireSetting.Enabled = true;
        }
    }
    /// <summary>
    /// Shows the expire-date row only while Edit member info is Yes, hiding its radios when editing
    /// is off.
    /// </summary>
    protected void optEditMemberInfoYes_CheckedChanged(object sender, System.EventArgs e) {
        if (optEditMemberInfoYes.Checked) {
            trEditExpire.Visible = true;
        }
        else {
            trEditExpire.Visible = false;
        }
    }
    /// <summary>
    /// Inverse of optEditMemberInfoYes_CheckedChanged, so either radio's event leaves trEditExpire
    /// in the same state.
    /// </summary>
    protected void optEditMemberInfoNo_CheckedChanged(object sender, System.EventArgs e) {
        if (optEditMemberInfoNo.Checked) {
            trEditExpire.Visible = false;
        }
        else {
            trEditExpire.Visible = true;
        }
    }
    /// <summary>
    /// Backing fields for the control properties above. ASP.NET fills them through the property
    /// setters, which is where the event hooks are made.
    /// </summary>
    private global::System.Web.UI.HtmlControls.HtmlHead _Head1;
    private global::System.Web.UI.HtmlControls.HtmlGenericControl _dvAccessDenied;
    private global::System.Web.UI.WebControls.Label _lblHeader;
    private global::System.Web.UI.HtmlControls.HtmlGenericControl _dvUpdateText;
    private global::System.Web.UI.WebControls.Label _lblFeautreName;
    private global::System.Web.UI.HtmlControls.HtmlTableCell _Th1;
    private global::System.Web.UI.WebControls.Label _lblValue;
    private global::System.Web.UI.HtmlControls.HtmlTableCell _Th2;
    private global::System.Web.UI.WebControls.Label _lblAddNewActivateMember;
    private global::System.Web.UI.WebControls.RadioButton _optAddNewMember;
    private global::System.Web.UI.WebControls.Button _cmdNewMemberExpireSetting;
    private global::System.Web.UI.WebControls.RadioButton _optActivateMember;
    private global::System.Web.UI.WebControls.Button _cmdActivateMemberExpireSetting;
    private global::System.Web.UI.WebControls.Label _lblReNewMember;
    private global::System.Web.UI.WebControls.RadioButton _optReNewYes;
    private global::System.Web.UI.WebControls.Button _cmdReNewMemberExpireSetting;
    private global::System.Web.UI.WebControls.RadioButton _optReNewNo;
    private global::System.Web.UI.WebControls.Label _lblCancelActivateMember;
    private global::System.Web.UI.WebControls.RadioButton _optCancelActivateMemberYes;
    private global::System.Web.UI.WebControls.RadioButton _optCancelActivateMemberNo;
    private global::System.Web.UI.WebControls.Label _lblEditInfo;
    private global::System.Web.UI.WebControls.RadioButton _optEditMemberInfoYes;
    private global::System.Web.UI.WebControls.RadioButton _optEditMemberInfoNo;
    private global::System.Web.UI.WebControls.Label _lblEditExpireInfo;
    private global::System.Web.UI.WebControls.RadioButton _optEditExpireYes;
    private global::System.Web.UI.WebControls.RadioButton _optEditExpireNo;
    private global::System.Web.UI.HtmlControls.HtmlTableRow _trEditExpire;
    private global::System.Web.UI.WebControls.Label _lblRetrieveUDD;
    private global::System.Web.UI.WebControls.RadioButton _optRetrieveUDDYes;
    private global::System.Web.UI.WebControls.RadioButton _optRetrieveUDDNo;
    private global::System.Web.UI.HtmlControls.HtmlTableRow _trRetrieveFromHQ_UDD;
    private global::System.Web.UI.WebControls.Label _lblRetrieveHistoryChage;
    private global::System.Web.UI.WebControls.RadioButton _optRetrieveHistoryChangeYes;
    private global::System.Web.UI.WebControls.RadioButton _optRetrieveHistoryChangeNo;
    private global::System.Web.UI.HtmlControls.HtmlTableRow _trRetrieveFromHQ_HistoryChange;
    private global::System.Web.UI.WebControls.Button _cmdSubmit;
    private global::System.Web.UI.HtmlControls.HtmlForm _mainForm;
    private global::System.Web.UI.HtmlControls.HtmlGenericControl _dvErrorMsg;
    private global::System.Web.UI.HtmlControls.HtmlGenericControl _showContent;
    /// <summary>
    /// Passed with objCnn to every BackOfficeSettingSQL and POSUtilSQL call on this page.
    /// </summary>
    private POSMySQL.POSControl.CDBUtil dbUtil;
    /// <summary>
    /// Holds an unopened connection until Page_Load swaps in the one from EstablishConnection.
    /// Page_Unload closes whichever one it holds.
    /// </summary>
    private MySql.Data.MySqlClient.MySqlConnection objCnn;
    /// <summary>
    /// Equals 1 unless Page_Load replaces it. Its value decides whether the HQ retrieve rows are
    /// shown.
    /// </summary>
    private int staffID;
    /// <summary>
    /// Filled by SetLangaugeDataTable and read by SetTextInLabel, so the first must run before the
    /// second.
    /// </summary>
    private DataTable dtLangData;
    /// <summary>
    /// Column name passed to every GetLanguageText call. It is fixed to "Lang2" in the constructor
    /// and does not change with the session language.
    /// </summary>
    private string strLangColumnName;
    private POSMySQL.POSControl.FormatClass FormatObject;
}
